/*
 * Selects one unit by a quick rule and centres the camera on it: the cityship, the first idle
 * worker, or the next unit in list order. The new selection replaces the old one, and if no unit
 * is found nothing changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuickSelectCommand : PlayerCommand
{
    private QuickSelectType selectType;

    public QuickSelectCommand(QuickSelectType selectType)
    {
        this.selectType = selectType;
    }

    public override void Execute(Player reciever)
    {
        PlayerUnitManager units = reciever.Units;
        Unit newSelected = null;
        switch (selectType)
        {
            case QuickSelectType.CITYSHIP:
                newSelected = units.GetUnitByType(UnitType.CITYSHIP);
                break;
            case QuickSelectType.IDLE_WORKER:
                List<Unit> workers = units.GetAllUnitsByType(UnitType.WORKER);
                for (int i = 0; i < workers.Count; i++)
                {
                    if (workers[i].State == UnitState.IDLE)
                    {
                        newSelected = workers[i];
                        break;
                    }
                }
                break;
            case QuickSelectType.ALL_UNITS:
                if(units.SelectedUnits.Count == 1)
                {
                    // With exactly one unit selected, this picks the next unit in the list and
                    // wraps to the start. For example, with 3 units and index 2 selected, nextUnit
                    // is 3, so index 0 is chosen. A selected unit not in the list gives IndexOf
                    // -1, which leads to index 0.
                    int nextUnit = units.Units.IndexOf(units.SelectedUnits[0]) + 1;
                    newSelected = units.Units[nextUnit < units.Units.Count ? nextUnit : 0];
                } else
                {
                    // With no unit or several units selected, cycling starts from the first unit.
                    newSelected = units.Units[0];
                }
                break;
        }
        if(newSelected == null)
        {
            return;
        }
        // If the chosen unit is already the only one selected, SelectUnitCommand's double-click
        // check applies.
        new SelectUnitCommand(newSelected.gameObject, false).Execute(reciever);
        reciever.CameraController.SetPosition(newSelected.transform.position);
    }


}
