/// <summary>
/// Three values; DEFAULT is first, so it is also the zero default.
/// </summary>
public enum MoveCommandType
{
	DEFAULT,
	GATHER,
	ATTACK
}
