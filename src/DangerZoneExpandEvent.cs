/*
 * Event carrying the human player, sent by DangerZone when it starts expanding.
 */
using UnityEngine;

public class DangerZoneExpandEvent : SubjectEvent {

    public Player EventSender { get; set; }

    public DangerZoneExpandEvent(Player eventSender)
    {
        this.EventSender = eventSender;
    }
}
