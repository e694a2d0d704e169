using UnityEngine;

/// <summary>
/// Base of the components a unit gets by its type in Unit.Start.
/// </summary>
public class SpecificUnitComponent : MonoBehaviour
{
    /// <summary>
    /// The unit on the same object.
    /// </summary>
    protected Unit Unit
    {
        get { return this.GetComponent<Unit>(); }
    }

    /// <summary>
    /// True while the game is paused or over, when timers stand still.
    /// </summary>
    protected bool GameHalted
    {
        get { return Game.game.State == Game.GameState.PAUSED || Game.game.State == Game.GameState.OVER; }
    }
}
