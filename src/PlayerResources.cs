/// <summary>
/// Mutable metal and solar power totals, adjusted through ResourceChangeEvent handling.
/// </summary>
public class PlayerResources {
    public int Metal { get; set; }
    public int SolarPower { get; set; }
}
