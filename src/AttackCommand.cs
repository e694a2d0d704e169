/// <summary>
/// Makes a unit with a battle component attack the target; a missing target does nothing.
/// </summary>
public class AttackCommand : UnitCommand
{
    private Unit target;

    public AttackCommand(Unit target)
    {
        this.target = target;
    }

    public override void Execute(Unit unit)
    {
        UnitBattleComponent battle = unit.GetComponent<UnitBattleComponent>();
        if (this.target == null || battle == null)
        {
            return;
        }
        battle.Attack(this.target);
    }
}
