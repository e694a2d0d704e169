/// <summary>
/// A unit took damage; Attacker is null when a danger zone did it.
/// </summary>
public class UnitHurtEvent : SubjectEvent {
    public UnitHurtEvent(Unit unit, Unit attacker) {
        this.Unit = unit;
        this.Attacker = attacker;
    }

    public Unit Unit {
        get;
        private set;
    }

    public Unit Attacker {
        get;
        private set;
    }
}
