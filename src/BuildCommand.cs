/// <summary>
/// Makes a unit with a building component build the part for the player.
/// </summary>
public class BuildCommand : UnitCommand
{
    private Player player;
    private UnitCreationPart part;

    public BuildCommand(Player player, UnitCreationPart part)
    {
        this.player = player;
        this.part = part;
    }

    public override void Execute(Unit unit)
    {
        UnitBuildingComponent building = unit.GetComponent<UnitBuildingComponent>();
        if (building != null)
        {
            building.Build(this.player, this.part);
        }
    }
}
