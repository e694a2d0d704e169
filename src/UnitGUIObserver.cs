/// <summary>
/// Keeps a unit's health bar in step with its health and shows it while the pointer is on the unit.
/// </summary>
public class UnitGUIObserver : Observer
{
    public override void OnNotify(SubjectEvent subEvent)
    {
        if (subEvent is UnitHurtEvent)
        {
            Unit unit = (subEvent as UnitHurtEvent).Unit;
            unit.GraphicalUserInterface.UnitHealthBar.SetFraction(unit.Stats.Health / unit.Stats.MaxHealth);
        }
        else if (subEvent is UnitMouseOverEvent)
        {
            (subEvent as UnitMouseOverEvent).Unit.GraphicalUserInterface.UnitHealthBar.Show(true);
        }
        else if (subEvent is UnitMouseExitEvent)
        {
            (subEvent as UnitMouseExitEvent).Unit.GraphicalUserInterface.UnitHealthBar.Show(false);
        }
    }
}
