/// <summary>
/// Notification carrying only the PlayerUI whose notifier reports a population shortfall.
/// </summary>
public class NotEnoughPopulationEvent : SubjectEvent {
    public NotEnoughPopulationEvent(PlayerUI userInterface) {
        this.UserInterface = userInterface;
    }

    public PlayerUI UserInterface {
        get;
        set;
    }
}
