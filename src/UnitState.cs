/// <summary>
/// Six values; Unit sets IDLE, the zero member, when it starts.
/// </summary>
public enum UnitState
{
	IDLE,
	MOVING,
	GATHERING,
	ATTACKING,
	BUILDING,
	PREPARING
}
