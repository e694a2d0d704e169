/// <summary>
/// The pointer left a unit.
/// </summary>
public class UnitMouseExitEvent : SubjectEvent {
    public UnitMouseExitEvent(Unit unit) {
        this.Unit = unit;
    }

    public Unit Unit {
        get;
        private set;
    }
}
