using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a unit to the point, shifted 10 along x per place in the group so units do not pile up.
/// </summary>
public class MoveCommand : UnitCommand
{
    private Vector3 point;
    private MoveCommandType type;
    private List<Unit> group;

    public MoveCommand(Vector3 point, MoveCommandType type, List<Unit> group)
    {
        this.point = point;
        this.type = type;
        this.group = group;
    }

    public override void Execute(Unit unit)
    {
        UnitMovementComponent movement = unit.GetComponent<UnitMovementComponent>();
        if (movement == null)
        {
            return;
        }
        int index = this.group == null ? 0 : System.Math.Max(0, this.group.IndexOf(unit));
        movement.Move(this.point + new Vector3(index * 10f, 0f, 0f), this.type);
    }
}
