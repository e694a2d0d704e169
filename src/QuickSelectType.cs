/// <summary>
/// Three values, ordered like the QUICK_SELECT members of KeyCommandType.
/// </summary>
public enum QuickSelectType
{
	CITYSHIP,
	IDLE_WORKER,
	ALL_UNITS
}
