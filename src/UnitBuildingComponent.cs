/*
 * Builds units and cityship parts for its unit. Build checks the slot, population and resources,
 * pays at once through two ResourceChangeEvents, loads the new type's creation time and sets
 * BUILDING. Update then counts that time down while the game is not halted, creates the unit at
 * the part's location and returns to IDLE.
 */
using UnityEngine;

/// <summary>
/// Builds a unit or cityship part: checks population and resources, pays, waits the new unit's
/// creation time, then creates it.
/// </summary>
public class UnitBuildingComponent : SpecificUnitComponent
{
    private Player player;
    private UnitCreationPart part;
    private float remainingTime;

    public void Build(Player player, UnitCreationPart part)
    {
        BuildablePart slot = part as BuildablePart;
        if (slot != null && slot.HasBuilding)
        {
            return;
        }
        UnitType type = part.Type;
        // Dock, weapon, engine and tower parts are not checked against the population cap; every
        // other type is.
        bool mobile = type != UnitType.DOCK && type != UnitType.WEAPON && type != UnitType.ENGINE && type != UnitType.TOWER;
        if (mobile && player.Population.CurrentPopulation >= player.Population.MaxPopulation)
        {
            player.NotifyObservers(new NotEnoughPopulationEvent(player.UserInterface));
            return;
        }
        // Cost.x is solar power and Cost.y is metal.
        Vector2 cost = part.Cost;
        // For example, a Cost of (50, 100) needs at least 50 solar power and 100 metal, and
        // nothing is paid if either falls short.
        if (player.AllResources.SolarPower < cost.x || player.AllResources.Metal < cost.y)
        {
            player.NotifyObservers(new NotEnoughResourcesEvent(player.UserInterface));
            return;
        }
        player.NotifyObservers(new ResourceChangeEvent(player, -(int)cost.x, ResourceType.SOLAR_POWER));
        player.NotifyObservers(new ResourceChangeEvent(player, -(int)cost.y, ResourceType.METAL));
        this.player = player;
        this.part = part;
        // The time comes from the prefab at "Units/" plus the type name, such as Units/FIGHTER, so
        // each buildable type needs a prefab there.
        this.remainingTime = Resources.Load<GameObject>("Units/" + type).GetComponent<UnitStats>().CreationTime;
        this.Unit.State = UnitState.BUILDING;
    }

    private void Update()
    {
        if (this.Unit.State != UnitState.BUILDING || this.GameHalted)
        {
            return;
        }
        this.remainingTime -= Time.deltaTime;
        if (this.remainingTime <= 0f)
        {
            this.player.Units.CreateUnit(this.part.Type, this.part.BuildingLocation);
            this.Unit.State = UnitState.IDLE;
        }
    }
}
