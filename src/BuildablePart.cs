using UnityEngine;

/// <summary>
/// A cityship slot where the cityship can build its part; the part is placed under the slot.
/// </summary>
public class BuildablePart : UnitCreationPart
{
    public bool HasBuilding
    {
        get;
        set;
    }

    private void Awake()
    {
        this.BuildingLocation = this.transform;
    }

    private void OnMouseEnter()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverEvent(player, this, this.Type + ": right click with the CITYSHIP selected to build it."));
    }

    private void OnMouseExit()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverExitEvent(player, this));
    }
}
