// A stand-in for the Unity engine: the UI event system (no UI hit-testing here).
namespace UnityEngine.EventSystems;

/// <summary>No UI hit-testing here: the pointer is never over UI.</summary>
public class EventSystem
{
    public static EventSystem current { get; } = new EventSystem();
    public bool IsPointerOverGameObject() => false;
}
