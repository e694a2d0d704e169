/// <summary>
/// Carries the player whose UI and units react to a pause change.
/// </summary>
public class PauseEvent : SubjectEvent {
    public PauseEvent(Player eventSender) {
        this.EventSender = eventSender;
    }

    public Player EventSender {
        get; set;
    }
}
