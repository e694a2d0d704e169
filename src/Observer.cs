/*
 * Base for listeners; subclasses receive each SubjectEvent through OnNotify.
 */
using UnityEngine;

public abstract class Observer
{
    public abstract void OnNotify(SubjectEvent subEvent);
}
