/*
 * Player command whose Execute has an empty body.
 */
using UnityEngine;

public class HideShowIconCommand : PlayerCommand
{
    public override void Execute(Player player)
    {
    }
}
