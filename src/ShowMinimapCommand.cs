/*
 * Player command that asks the player's camera controller to show the minimap.
 */
using UnityEngine;

public class ShowMinimapCommand : PlayerCommand
{
    public override void Execute(Player player)
    {
        player.CameraController.ShowMinimap();
    }
}
