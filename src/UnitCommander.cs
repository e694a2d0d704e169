using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queue of a unit's commands; the next one runs when the unit is IDLE.
/// </summary>
public class UnitCommander : MonoBehaviour
{
    private Queue<UnitCommand> commands = new Queue<UnitCommand>();

    public void AddCommand(UnitCommand command)
    {
        this.commands.Enqueue(command);
    }

    /// <summary>
    /// Drops every waiting command and makes the unit IDLE.
    /// </summary>
    public void ClearCommands()
    {
        this.commands.Clear();
        this.GetComponent<Unit>().State = UnitState.IDLE;
    }

    private void Update()
    {
        if (Game.game.State == Game.GameState.PAUSED || Game.game.State == Game.GameState.OVER)
        {
            return;
        }
        Unit unit = this.GetComponent<Unit>();
        if (this.commands.Count > 0 && unit.State == UnitState.IDLE)
        {
            this.commands.Dequeue().Execute(unit);
        }
    }
}
