/*
 * Base of player commands; each subclass acts on the given player in Execute.
 */
using UnityEngine;

public abstract class PlayerCommand
{
    public abstract void Execute(Player player);
}
