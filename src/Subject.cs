using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends events to its observers; does nothing while the list is not yet set.
/// </summary>
public class Subject : MonoBehaviour
{
    protected List<Observer> observers;

    public void NotifyObservers(SubjectEvent subEvent)
    {
        if (this.observers == null)
        {
            return;
        }
        // By index, so an observer added while notifying does not break the loop.
        for (int i = 0; i < this.observers.Count; i++)
        {
            this.observers[i].OnNotify(subEvent);
        }
    }
}
