/// <summary>
/// Notification carrying only the PlayerUI whose notifier reports that resources ran short.
/// </summary>
public class NotEnoughResourcesEvent : SubjectEvent {
    public NotEnoughResourcesEvent(PlayerUI userInterface) {
        this.UserInterface = userInterface;
    }

    public PlayerUI UserInterface {
        get;
        set;
    }
}
