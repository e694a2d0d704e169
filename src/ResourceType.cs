/// <summary>
/// Two values, with SOLAR_POWER as zero and so the default.
/// </summary>
public enum ResourceType
{
	SOLAR_POWER,
	METAL
}
