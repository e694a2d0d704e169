/// <summary>
/// An idle unit that can fight attacks whoever hurt it.
/// </summary>
public class UnitCommandObserver : Observer
{
    public override void OnNotify(SubjectEvent subEvent)
    {
        UnitHurtEvent hurtEvent = subEvent as UnitHurtEvent;
        if (hurtEvent == null || hurtEvent.Attacker == null || hurtEvent.Unit.State != UnitState.IDLE)
        {
            return;
        }
        UnitBattleComponent battle = hurtEvent.Unit.GetComponent<UnitBattleComponent>();
        if (battle != null)
        {
            battle.Attack(hurtEvent.Attacker);
        }
    }
}
