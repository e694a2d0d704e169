using System.Collections.Generic;

/// <summary>
/// The units a selection change added and removed; both lists may be empty.
/// </summary>
public class UnitSelectionEvent : SubjectEvent {
    public UnitSelectionEvent(Player eventSender, List<Unit> selectedUnits, List<Unit> deselectedUnits) {
        this.EventSender = eventSender;
        this.SelectedUnits = selectedUnits;
        this.DeselectedUnits = deselectedUnits;
    }

    public Player EventSender {
        get;
        private set;
    }

    public List<Unit> SelectedUnits {
        get;
        private set;
    }

    public List<Unit> DeselectedUnits {
        get;
        private set;
    }
}
