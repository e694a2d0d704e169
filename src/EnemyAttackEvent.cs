/*
 * Event carrying the human player, sent when the AI player switches to attacking.
 */
using UnityEngine;

public class EnemyAttackEvent : SubjectEvent
{
    public Player EventSender { get; set; }

    public EnemyAttackEvent(Player eventSender)
    {
        this.EventSender = eventSender;
    }
}
