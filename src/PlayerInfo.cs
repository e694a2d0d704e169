/*
 * Record of a player's id, name, score, colour and type, set only in the constructor. Player
 * builds it in Start with a score of 0 and reads Type to choose its setup.
 */
using UnityEngine;

public class PlayerInfo {
    public PlayerInfo(int id, string name, int score, Color color, PlayerType type) {
        this.Id = id;
        this.Name = name;
        this.Score = score;
        this.PlayerColor = color;
        this.Type = type;
    }

    public int Id {
        get; private set;
    }

    public string Name {
        get; private set;
    }

    public int Score {
        get; private set;
    }

    public Color PlayerColor {
        get; private set;
    }

    public PlayerType Type {
        get; private set;
    }
}
