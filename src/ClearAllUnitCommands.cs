/*
 * Player command that tells the player's unit manager to clear its selected units' commands.
 */
using UnityEngine;

public class ClearAllUnitCommands : PlayerCommand
{
    public override void Execute(Player player)
    {
        player.Units.ClearAllSelectedUnitCommands();
    }
}
