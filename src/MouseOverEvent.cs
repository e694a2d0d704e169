/*
 * Event sent when the cursor enters a hoverable object. It carries the player, the hovered
 * component and the helper text to show, and its values are fixed at construction.
 */
using UnityEngine;

public class MouseOverEvent : SubjectEvent
{
    public Player EventSender { get; private set; }
    public MonoBehaviour MouseOverObject { get; private set; }
    public string HelperText { get; private set; }

    public MouseOverEvent(Player eventSender, MonoBehaviour mouseOverObject, string helperText)
    {
        this.EventSender = eventSender;
        this.MouseOverObject = mouseOverObject;
        this.HelperText = helperText;
    }
}
