/*
 * Player command that ends the game through the player's user interface.
 */
using UnityEngine;

public class ExitCommand : PlayerCommand
{
    public override void Execute(Player player)
    {
        player.UserInterface.EndGame();
    }
}
