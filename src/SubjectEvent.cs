/*
 * Empty base type for every event passed to observers through NotifyObservers.
 */
using UnityEngine;

public abstract class SubjectEvent
{
}
