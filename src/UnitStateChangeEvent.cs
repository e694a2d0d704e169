/// <summary>
/// A unit's state is about to change from OldState to NewState.
/// </summary>
public class UnitStateChangeEvent : SubjectEvent {
    public UnitStateChangeEvent(Unit unit, UnitState oldState, UnitState newState) {
        this.Unit = unit;
        this.OldState = oldState;
        this.NewState = newState;
    }

    public Unit Unit {
        get;
        private set;
    }

    public UnitState OldState {
        get;
        private set;
    }

    public UnitState NewState {
        get;
        private set;
    }
}
