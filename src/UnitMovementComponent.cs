using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Moves the unit with its NavMeshAgent; a GATHER move starts gathering on arrival.
/// </summary>
public class UnitMovementComponent : SpecificUnitComponent
{
    private MoveCommandType type;

    private NavMeshAgent Agent
    {
        get { return this.GetComponent<NavMeshAgent>(); }
    }

    public void Move(Vector3 point, MoveCommandType type)
    {
        this.type = type;
        this.Agent.SetDestination(point);
        this.Unit.State = UnitState.MOVING;
    }

    /// <summary>
    /// Toggles the agent; called once for each pause and resume.
    /// </summary>
    public void StopOrResumeAgent()
    {
        this.Agent.isStopped = !this.Agent.isStopped;
    }

    private void Update()
    {
        Unit unit = this.Unit;
        NavMeshAgent agent = this.Agent;
        // An IDLE unit (for example after its commands were cleared) stops where it is.
        if (unit.State == UnitState.IDLE)
        {
            agent.ResetPath();
            return;
        }
        if (unit.State != UnitState.MOVING || agent.remainingDistance > agent.stoppingDistance)
        {
            return;
        }
        UnitGatherComponent gather = this.GetComponent<UnitGatherComponent>();
        if (this.type == MoveCommandType.GATHER && gather != null)
        {
            gather.Gather();
        }
        else
        {
            unit.State = UnitState.IDLE;
        }
    }
}
