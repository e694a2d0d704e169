// A stand-in for the Unity engine: the navigation agent.
using System;

namespace UnityEngine.AI;

/// <summary>Walks straight to its destination on the x/z plane, facing where it goes.</summary>
public class NavMeshAgent : Behaviour
{
    public float speed = 3.5f, stoppingDistance;
    public bool isStopped;
    Vector3 destination;

    public bool hasPath { get; private set; }
    public bool SetDestination(Vector3 target) { destination = target; return hasPath = true; }
    public void ResetPath() => hasPath = false;
    /// <summary>Ground distance to the destination; 0 without a path.</summary>
    public float remainingDistance => hasPath ? Flat(destination - transform.position).magnitude : 0f;
    static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0f, v.z);

    internal override void Tick(float dt)
    {
        Vector3 d = Flat(destination - transform.position);
        float m = d.magnitude;
        if (!enabled || !hasPath || isStopped || m <= stoppingDistance || m < 1e-4f) return;
        transform.position += d / m * Math.Min(speed * dt, m);
        transform.rotation = Quaternion.LookRotation(d);
    }
}
