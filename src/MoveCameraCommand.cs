using UnityEngine;

/// <summary>
/// Centres the player's camera on a point.
/// </summary>
public class MoveCameraCommand : PlayerCommand
{
    private Vector3 point;

    public MoveCameraCommand(Vector3 point)
    {
        this.point = point;
    }

    public override void Execute(Player player)
    {
        player.CameraController.SetPosition(this.point);
    }
}
