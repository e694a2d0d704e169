/*
 * Turns one right click into a single UnitCommand that all selected units share, choosing it by
 * what was clicked. An enemy unit is attacked, and a resource is gathered from at the click point.
 * A free part slot is built on when a cityship is selected, and anything else is a plain move.
 * addToQueue is passed on unchanged with the command.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Right-click action for the selected units: attack an enemy, gather a resource, build on a free
/// cityship slot, or move.
/// </summary>
public class SecondaryCommand : PlayerCommand
{
    private GameObject target;
    private Vector3 point;
    private bool addToQueue;

    public SecondaryCommand(GameObject target, Vector3 point, bool addToQueue)
    {
        this.target = target;
        this.point = point;
        this.addToQueue = addToQueue;
    }

    public override void Execute(Player player)
    {
        PlayerUnitManager units = player.Units;
        // With nothing selected, the click does nothing.
        if (units.SelectedUnitsCount <= 0)
        {
            return;
        }
        Unit unit = this.target.GetComponent<Unit>();
        BuildablePart part = this.target.GetComponent<BuildablePart>();
        UnitCommand command;
        // A unit of the same player falls through to the later cases, so clicking it ends as a
        // build or a move.
        if (unit != null && unit.GetPlayer() != player)
        {
            command = new AttackCommand(unit);
        }
        else if (this.target.GetComponent<Resource>() != null)
        {
            command = new MoveCommand(this.point, MoveCommandType.GATHER, null);
        }
        else if (part != null && !part.HasBuilding && units.HasUnitWithSpecificTypeSelected(UnitType.CITYSHIP))
        {
            command = new BuildCommand(player, part);
        }
        else
        {
            // Only the plain move gets the selected units, copied so that later selection changes
            // leave this list as it is.
            command = new MoveCommand(this.point, MoveCommandType.DEFAULT, new List<Unit>(units.SelectedUnits));
        }
        units.AddCommandToSelectedUnits(command, this.addToQueue);
    }
}
