// A stand-in for the Unity engine: box colliders, ray casts, rigidbodies and navigation agents.
using System;

namespace UnityEngine;

public abstract class Collider : Component
{
    public bool isTrigger;
    /// <summary>World-space axis-aligned bounds.</summary>
    internal abstract void Box(out Vector3 min, out Vector3 max);
}

/// <summary>An axis-aligned box: size times lossyScale around the world position.</summary>
public class BoxCollider : Collider
{
    public Vector3 size = Vector3.one;

    internal override void Box(out Vector3 min, out Vector3 max)
    {
        Vector3 c = transform.position, h = Vector3.Scale(size, transform.lossyScale) / 2f;
        h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
        min = c - h;
        max = c + h;
    }
}

public static class Physics
{
    /// <summary>The nearest active collider (triggers included) the ray enters.</summary>
    public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Cast(ray, out hitInfo, -1);

    internal static bool Cast(Ray ray, out RaycastHit hit, int layerMask)
    {
        hit = default;
        float best = float.PositiveInfinity;
        foreach (Collider c in EngineHost.Comps<Collider>())
        {
            if ((layerMask & (1 << c.go.layer)) == 0) continue;
            c.Box(out Vector3 lo, out Vector3 hi);
            float t = Enter(ray, lo, hi);
            if (t < best) hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * (best = t), distance = t };
        }
        return best < float.PositiveInfinity;
    }

    /// <summary>Distance at which the ray enters the box; infinity if it misses or starts inside.</summary>
    static float Enter(Ray r, Vector3 lo, Vector3 hi)
    {
        float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z }, a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
        float near = float.NegativeInfinity, far = float.PositiveInfinity;
        for (int i = 0; i < 3; i++)
            if (Math.Abs(d[i]) < 1e-9f)
            {
                if (o[i] < a[i] || o[i] > b[i]) return float.PositiveInfinity;
            }
            else
            {
                float u = (a[i] - o[i]) / d[i], v = (b[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(u, v));
                far = Math.Min(far, Math.Max(u, v));
            }
        return near <= far && near >= 0f ? near : float.PositiveInfinity;
    }
}

public enum ForceMode { Impulse }

/// <summary>Moves by its velocity every frame (mass 1, no gravity).</summary>
public class Rigidbody : Component
{
    public Vector3 velocity;

    /// <summary>An impulse along the body's rotation.</summary>
    public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity += transform.rotation * force;

    internal override void Tick(float dt) => transform.position += velocity * dt;
}
