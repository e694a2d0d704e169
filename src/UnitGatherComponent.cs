using UnityEngine;

/// <summary>
/// Gathers the nearest resource within action range, sending the player 10 of it every second.
/// </summary>
public class UnitGatherComponent : SpecificUnitComponent
{
    private Resource resource;
    private float currentTime;

    /// <summary>
    /// Starts gathering, or makes the unit IDLE when no resource is in range.
    /// </summary>
    public void Gather()
    {
        Unit unit = this.Unit;
        float nearest = unit.Stats.ActionRange;
        this.resource = null;
        this.currentTime = 0f;
        foreach (Resource candidate in FindObjectsOfType<Resource>())
        {
            float distance = Vector3.Distance(candidate.transform.position, this.transform.position);
            if (distance <= nearest)
            {
                nearest = distance;
                this.resource = candidate;
            }
        }
        unit.State = this.resource != null ? UnitState.GATHERING : UnitState.IDLE;
    }

    private void Update()
    {
        if (this.Unit.State != UnitState.GATHERING || this.GameHalted)
        {
            return;
        }
        this.currentTime += Time.deltaTime;
        if (this.currentTime >= 1f)
        {
            this.currentTime = 0f;
            Player player = this.Unit.GetPlayer();
            player.NotifyObservers(new ResourceChangeEvent(player, 10, this.resource.Type));
        }
    }
}
