/*
 * Event carrying the player, sent by Game.EndGame when the game is lost.
 */
using UnityEngine;

public class DefeatEvent : SubjectEvent
{
    public Player EventSender { get; set; }

    public DefeatEvent(Player eventSender)
    {
        this.EventSender = eventSender;
    }
}
