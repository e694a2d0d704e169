using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's units (cityship parts excluded) and the current selection (parts included).
/// </summary>
public class PlayerUnitManager : MonoBehaviour {
    public List<Unit> Units { get; } = new List<Unit>();
    public List<Unit> SelectedUnits { get; } = new List<Unit>();

    public int SelectedUnitsCount {
        get { return this.SelectedUnits.Count; }
    }

    /// <summary>
    /// True when the cityship has a WEAPON part anywhere under it.
    /// </summary>
    public bool CityShipHasWeapons {
        get {
            foreach (UnitInfo info in this.GetUnitByType(UnitType.CITYSHIP).GetComponentsInChildren<UnitInfo>()) {
                if (info.Type == UnitType.WEAPON) {
                    return true;
                }
            }
            return false;
        }
    }

    private void Start() {
        foreach (Unit unit in this.GetComponentsInChildren<Unit>()) {
            if (!IsCityshipPart(TypeOf(unit))) {
                this.Units.Add(unit);
            }
        }
    }

    /// <summary>
    /// Read from UnitInfo, since Unit.Info is only set in the unit's Start.
    /// </summary>
    private static UnitType TypeOf(Unit unit) {
        return unit.GetComponent<UnitInfo>().Type;
    }

    private static bool IsCityshipPart(UnitType type) {
        return type == UnitType.DOCK || type == UnitType.WEAPON || type == UnitType.ENGINE || type == UnitType.TOWER;
    }

    public bool IsSelected(Unit unit) {
        return this.SelectedUnits.Contains(unit);
    }

    public void SelectUnits(List<Unit> units) {
        this.SelectedUnits.AddRange(units);
    }

    /// <summary>
    /// Empties the selection and returns what it held, in selection order.
    /// </summary>
    public List<Unit> DeselectUnits() {
        List<Unit> deselected = new List<Unit>(this.SelectedUnits);
        this.SelectedUnits.Clear();
        return deselected;
    }

    public Unit DeselectSpecificUnit(Unit unit) {
        this.SelectedUnits.Remove(unit);
        return unit;
    }

    public Unit GetUnitByType(UnitType type) {
        foreach (Unit unit in this.Units) {
            if (unit != null && TypeOf(unit) == type) {
                return unit;
            }
        }
        return null;
    }

    public List<Unit> GetAllUnitsByType(UnitType type) {
        List<Unit> units = new List<Unit>();
        foreach (Unit unit in this.Units) {
            if (unit != null && TypeOf(unit) == type) {
                units.Add(unit);
            }
        }
        return units;
    }

    public bool HasUnitWithSpecificTypeSelected(UnitType type) {
        foreach (Unit unit in this.SelectedUnits) {
            if (unit != null && TypeOf(unit) == type) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True when a selected unit has a component; a unit not yet started has none.
    /// </summary>
    public bool HasUnitWithSecondayCommand() {
        foreach (Unit unit in this.SelectedUnits) {
            if (unit != null && unit.Components != null && unit.Components.Count > 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Without addToQueue, each unit's queued commands are dropped first.
    /// </summary>
    public void AddCommandToSelectedUnits(UnitCommand command, bool addToQueue) {
        foreach (Unit unit in this.SelectedUnits) {
            if (unit == null || unit.Commander == null) {
                continue;
            }
            if (!addToQueue) {
                unit.Commander.ClearCommands();
            }
            unit.Commander.AddCommand(command);
        }
    }

    public void ClearAllSelectedUnitCommands() {
        foreach (Unit unit in this.SelectedUnits) {
            if (unit != null && unit.Commander != null) {
                unit.Commander.ClearCommands();
            }
        }
    }

    /// <summary>
    /// A lost unit leaves both the units and the selection.
    /// </summary>
    public void RemoveUnit(Unit unit) {
        this.Units.Remove(unit);
        this.SelectedUnits.Remove(unit);
    }

    public void RemoveCityshipUnit(Unit unit) {
        this.SelectedUnits.Remove(unit);
    }

    /// <summary>
    /// A cityship part goes under its slot (location); any other unit goes to location under the
    /// player, joins Units and raises the population by one.
    /// </summary>
    public void CreateUnit(UnitType type, Transform location) {
        GameObject unitObject = Instantiate(Resources.Load<GameObject>("Units/" + type), location.position, Quaternion.identity);
        if (IsCityshipPart(type)) {
            unitObject.transform.parent = location;
            unitObject.transform.position = location.position;
            return;
        }
        unitObject.transform.parent = this.transform;
        unitObject.transform.position = location.position;
        this.Units.Add(unitObject.GetComponent<Unit>());
        Player player = this.GetComponent<Player>();
        player.NotifyObservers(new PopulationChangeEvent(player, 1, 0));
    }
}
