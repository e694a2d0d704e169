/// <summary>
/// Kinds of weapon a unit can carry.
/// </summary>
public enum UnitWeaponType
{
	BOMB,
	LASER,
	MISSILE
}
