/*
 * Lazily created singleton holding the game state. The first read of Game.game creates a new
 * GameObject with this component, caches every Player in the scene, and sets the state to IDLE.
 * HumanPlayer scans that cache for the HUMAN type and returns null if there is none. EndGame sends
 * the human player a victory or defeat event, then sets the state to OVER.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    private static Player[] players;
    public enum GameState { IDLE, OVER, PAUSED};
    public GameState State { get; set; }

    private static Game myGame;
    public static Game game
    {
        get
        {
            if (myGame == null)
            {
                GameObject singleton = new GameObject();
                myGame = singleton.AddComponent<Game>();
                // Players are gathered only once, at creation, so players that appear later are
                // not in the cache.
                players = FindObjectsOfType<Player>();
                myGame.State = GameState.IDLE;
            }
            return myGame;
        }
    }


    public Player HumanPlayer {
        get
        {
            foreach(Player player in Game.players)
            {
                if(player.Info.Type == PlayerType.HUMAN)
                {
                    return player;
                }
            }
            return null;
        }    
    }

    public void EndGame(bool victorious)
    {
        Player player = HumanPlayer;
        if (victorious)
        {
            player.NotifyObservers(new VictoryEvent(player));
        }
        else
        {
            player.NotifyObservers(new DefeatEvent(player));
        }
        this.State = GameState.OVER;
    }
}
