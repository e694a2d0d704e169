/// <summary>
/// Carries a player, a signed amount and a resource type. The UI observer adds the amount to the
/// matching total, so negative amounts spend resources.
/// </summary>
public class ResourceChangeEvent : SubjectEvent {
    public ResourceChangeEvent(Player eventSender, int resourceChangeAmount, ResourceType resourceType) {
        this.EventSender = eventSender;
        this.ResourceChangeAmount = resourceChangeAmount;
        this.TypeOfResource = resourceType;
    }

    public Player EventSender {
        get;
        private set;
    }

    public int ResourceChangeAmount {
        get;
        private set;
    }

    public ResourceType TypeOfResource {
        get;
        private set;
    }
}
