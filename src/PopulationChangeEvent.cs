/// <summary>
/// Carries a player and two deltas, one for current population and one for capacity. The UI
/// observer adds both to the player's PlayerPopulation, so the (0, 25) event from Player.Start sets
/// capacity to 25.
/// </summary>
public class PopulationChangeEvent : SubjectEvent {
    public PopulationChangeEvent(Player eventSender, int populationChangeAmount, int populationCapacityChangeAmount) {
        this.EventSender = eventSender;
        this.PopulationChangeAmount = populationChangeAmount;
        this.PopulationCapacityChangeAmount = populationCapacityChangeAmount;
    }

    public Player EventSender {
        get;
        private set;
    }

    public int PopulationChangeAmount {
        get;
        private set;
    }

    public int PopulationCapacityChangeAmount {
        get;
        private set;
    }
}
