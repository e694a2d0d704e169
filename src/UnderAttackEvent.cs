/// <summary>
/// Carries only the PlayerUI whose notifier shows an under-attack warning.
/// </summary>
public class UnderAttackEvent : SubjectEvent {
    public UnderAttackEvent(PlayerUI playerGUI) {
        this.PlayerGUI = playerGUI;
    }

    public PlayerUI PlayerGUI {
        get;
        set;
    }
}
