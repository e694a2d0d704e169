/*
 * Handles a left click on an object. Objects on layer 8 are read as unit-creation parts: a
 * CreatablePart gives the selected units a BuildCommand, a BuildablePart selects the player's
 * CITYSHIP, and anything else on that layer does nothing. Objects on other layers go through
 * selection.
 */
using UnityEngine;

public class PrimaryCommand : PlayerCommand
{
    private GameObject target;
    private bool addCommandToQueue;

    public PrimaryCommand(GameObject target, bool addCommandToQueue)
    {
        this.target = target;
        this.addCommandToQueue = addCommandToQueue;
    }

    public override void Execute(Player player)
    {
        if (this.target.layer == 8)
        {
            UnitCreationPart creationsPart = this.target.GetComponent<UnitCreationPart>();
            if (creationsPart == null)
            {
                return;
            }
            if(creationsPart is CreatablePart)
            {
                player.Units.AddCommandToSelectedUnits(new BuildCommand(player, creationsPart as CreatablePart), true);
                return;
            } else if (creationsPart is BuildablePart)
            {
                new SelectUnitCommand(player.Units.GetUnitByType(UnitType.CITYSHIP).gameObject, false).Execute(player);
            }
            return;
        }
        // Clicking ground or an enemy adds no unit, but unless the click is queued the current
        // selection is still cleared.
        new SelectUnitCommand(this.target, this.addCommandToQueue).Execute(player);
    }
}
