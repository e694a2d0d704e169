/*
 * Carries the player and the object the cursor just left, so observers can undo that object's
 * hover feedback.
 */
using UnityEngine;

public class MouseOverExitEvent : SubjectEvent {
    public MouseOverExitEvent(Player eventSender, MonoBehaviour mouseOverObject) {
        this.EventSender = eventSender;
        this.MouseOverObject = mouseOverObject;
    }

    public Player EventSender {
        get;
        private set;
    }

    public MonoBehaviour MouseOverObject {
        get;
        private set;
    }
}
