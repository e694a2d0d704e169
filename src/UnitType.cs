/// <summary>
/// Eight values; Unit.Start and UnitCreationPart.Cost each handle all eight.
/// </summary>
public enum UnitType
{
	CITYSHIP,
	FIGHTER,
	BATTLESHIP,
	WORKER,
	DOCK,
	WEAPON,
	ENGINE,
	TOWER
}
