using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Attacks a target with the weapon under the unit about once a second, closing in if it can move.
/// </summary>
public class UnitBattleComponent : SpecificUnitComponent
{
    private Unit target;
    private float currentTime;

    /// <summary>
    /// Damage of one bomb by unit type; types without a case deal none.
    /// </summary>
    public float DamageValue
    {
        get
        {
            switch (this.Unit.Info.Type)
            {
                case UnitType.FIGHTER:
                    return 10f;
                case UnitType.BATTLESHIP:
                    return 20f;
                case UnitType.CITYSHIP:
                    return 30f;
                case UnitType.WEAPON:
                    return 30f;
                default:
                    return 0f;
            }
        }
    }

    public void Attack(Unit target)
    {
        this.target = target;
        this.currentTime = 0f;
        this.Unit.State = UnitState.ATTACKING;
    }

    private void Update()
    {
        Unit unit = this.Unit;
        if (unit.State != UnitState.ATTACKING || this.GameHalted)
        {
            return;
        }
        // A cityship fires the weapon of its WEAPON part, which sits under it.
        UnitWeapon weapon = this.GetComponentInChildren<UnitWeapon>();
        if (this.target == null || weapon == null)
        {
            unit.State = UnitState.IDLE;
            return;
        }
        NavMeshAgent agent = this.GetComponent<NavMeshAgent>();
        if (Vector3.Distance(this.transform.position, this.target.transform.position) > unit.Stats.ActionRange)
        {
            if (agent != null)
            {
                agent.SetDestination(this.target.transform.position);
            }
            else
            {
                unit.State = UnitState.IDLE;
            }
            return;
        }
        if (agent != null)
        {
            agent.ResetPath();
        }
        this.currentTime += Time.deltaTime;
        if (this.currentTime >= 1f)
        {
            this.currentTime = 0f;
            weapon.transform.LookAt(this.target.transform);
            weapon.UnitThatOwnsThisWeapon = unit;
            weapon.Shoot(weapon.transform, this.target);
        }
    }
}
