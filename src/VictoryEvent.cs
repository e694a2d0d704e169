/// <summary>
/// Carries the winning player; observers play the alarm and show victory.
/// </summary>
public class VictoryEvent : SubjectEvent {
    public VictoryEvent(Player eventSender) {
        this.EventSender = eventSender;
    }

    public Player EventSender {
        get; set;
    }
}
