/// <summary>
/// Mutable counters for current and maximum population, changed by PopulationChangeEvent handling.
/// </summary>
public class PlayerPopulation {
    public int CurrentPopulation {get; set;}
    public int MaxPopulation { get; set; }
}
