using UnityEngine;

/// <summary>
/// Toggles the game between IDLE and PAUSED, then tells the player.
/// </summary>
public class PauseCommand : PlayerCommand
{
    public override void Execute(Player player)
    {
        Game.game.State = Game.game.State == Game.GameState.PAUSED ? Game.GameState.IDLE : Game.GameState.PAUSED;
        player.NotifyObservers(new PauseEvent(player));
    }
}
