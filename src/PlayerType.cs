/// <summary>
/// Two values, with HUMAN as zero and so the default.
/// </summary>
public enum PlayerType
{
	HUMAN,
	COMPUTER
}
