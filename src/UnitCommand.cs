/// <summary>
/// An order for a unit. One instance may be given to many units, so it keeps no per-unit state.
/// </summary>
public abstract class UnitCommand
{
    public abstract void Execute(Unit unit);
}
