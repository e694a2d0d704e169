/// <summary>
/// The pointer entered a unit.
/// </summary>
public class UnitMouseOverEvent : SubjectEvent {
    public UnitMouseOverEvent(Unit unit) {
        this.Unit = unit;
    }

    public Unit Unit {
        get;
        private set;
    }
}
