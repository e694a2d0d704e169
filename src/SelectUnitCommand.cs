/*
 * Applies a click or box selection to the player's units, counting only objects whose Unit belongs
 * to this player. In additive mode, an already selected unit is toggled off and any other is
 * added; otherwise the whole previous selection is cleared and replaced. A single non-additive
 * click on the unit that was the only one selected acts as a double click and adds every visible
 * unit of the same type. The result goes to SelectUnits and is reported to observers in a
 * UnitSelectionEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectUnitCommand : PlayerCommand
{

    private List<GameObject> selected;
    private bool dontClearUnitsThatWereSelectedBefore;

    public SelectUnitCommand(List<GameObject> selected, bool dontClearUnitsThatWereSelectedBefore)
    {
        this.selected = selected;
        this.dontClearUnitsThatWereSelectedBefore = dontClearUnitsThatWereSelectedBefore;
    }

    public SelectUnitCommand(GameObject selected, bool dontClearUnitsThatWereSelectedBefore)
    {
        this.selected = new List<GameObject> { selected };
        this.dontClearUnitsThatWereSelectedBefore = dontClearUnitsThatWereSelectedBefore;
    }

    public override void Execute(Player player)
    {
        bool dubbleClick = false;
        List<Unit> newlySelected = new List<Unit>();
        List<Unit> newlyDeselected = new List<Unit>();

        // An empty list only deselects everything, and no selection event is sent.
        if(this.selected.Count <= 0)
        {
            player.Units.DeselectUnits();
            return;
        }

        // This only marks a possible double click. It is confirmed below by comparing the first
        // deselected unit with the first selected one.
        if(this.selected.Count == 1 && player.Units.SelectedUnitsCount == 1 && !dontClearUnitsThatWereSelectedBefore)
        {
            dubbleClick = true;
        }
        
        for (int i = 0; i < this.selected.Count; i++)
        {
            Unit unit = this.selected[i].GetComponent<Unit>();
            if (unit == null)
            {
                continue;
            }


            Player unitPlayer = unit.GetPlayer();
            if (unitPlayer == null)
            {
                continue;
            }
            // Units of other players are skipped, so enemies cannot be selected.
            if (unitPlayer != player)
            {
                continue;
            }

            if (player.Units.IsSelected(unit) && dontClearUnitsThatWereSelectedBefore)
            {
                newlyDeselected.Add(player.Units.DeselectSpecificUnit(unit));
                continue;
            }
            else
            {
                newlySelected.Add(unit);
            }
        }

        if (!dontClearUnitsThatWereSelectedBefore)
        {
            // In replace mode the toggle branch never runs, so the list is simply set to every
            // unit that was selected before.
            newlyDeselected = player.Units.DeselectUnits();
        }

        // For example, if worker A is the only selection and A is clicked again, DeselectUnits
        // returns A first, the check matches, and every other worker with a visible model is
        // added.
        if(dubbleClick && newlySelected.Count > 0 && newlyDeselected[0] == newlySelected[0])
        {
            for (int i = 0; i < player.Units.Units.Count; i++)
            {
                Unit unit = player.Units.Units[i];
                Renderer model = null;
                // The last child renderer tagged "Model" is used. A unit without one never joins,
                // and isVisible counts any camera.
                foreach (Renderer renderer in unit.GetComponentsInChildren<Renderer>())
                {
                    if (renderer.gameObject.tag == "Model")
                    {
                        model = renderer;
                    }
                }
                if (unit.Info.Type == newlySelected[0].Info.Type && unit != newlySelected[0] && model != null && model.isVisible)
                {
                    newlySelected.Add(unit);
                }
            }
        }

        // In additive mode only the new units are passed here, so the earlier selection stays
        // apart from units toggled off.
        player.Units.SelectUnits(newlySelected);
        player.NotifyObservers(new UnitSelectionEvent(player, newlySelected, newlyDeselected));
    }
}
