// A stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>Base of engine objects; a destroyed object compares equal to null.</summary>
public class Object
{
    internal bool destroyed;
    string objectName;
    public virtual string name { get => objectName; set => objectName = value; }

    static bool Dead(Object o) => o is null || o.destroyed;
    public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => !Dead(o);
    public override bool Equals(object o) => ReferenceEquals(this, o);
    public override int GetHashCode() => base.GetHashCode();

    /// <summary>Destroys at the end of the frame, or t seconds later.</summary>
    public static void Destroy(Object obj, float t = 0f) => EngineHost.Destroy(obj, t);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)EngineHost.Clone(original, position, rotation);
    public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

    /// <summary>Of active scene objects, in creation order.</summary>
    public static T[] FindObjectsOfType<T>() where T : Object
    {
        // Results come in creation order, which Unity does not promise.
        List<T> l = new();
        foreach (GameObject g in EngineHost.objs)
            if (!g.destroyed && g.activeInHierarchy)
            {
                if (g is T gt) l.Add(gt);
                foreach (Component c in g.comps) if (c is T t) l.Add(t);
            }
        return l.ToArray();
    }
}

/// <summary>Marks a private field as serialized (copied by Instantiate).</summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

public class ScriptableObject : Object { }

public sealed class GameObject : Object
{
    internal readonly List<Component> comps = new();
    internal bool asset;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        Attach(transform = new Transform());
        EngineHost.objs.Add(this);
    }

    public Transform transform { get; }
    public GameObject gameObject => this;
    public string tag { get; set; } = "Untagged";
    public int layer { get; set; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.par is null || transform.par.go.activeInHierarchy);

    /// <summary>
    /// Unlike Unity, no OnEnable or OnDisable message is sent; turning an object on only awakes
    /// components still waiting for Awake.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
        if (value && EngineHost.live) EngineHost.AwakePending();
    }

    internal void Attach(Component c) { c.go = this; comps.Add(c); }

    /// <summary>Awake runs at once during a frame, else when the scene starts.</summary>
    public T AddComponent<T>() where T : Component
    {
        T c = (T)Activator.CreateInstance(typeof(T), true);
        Attach(c);
        EngineHost.Added(c);
        return c;
    }

    public T GetComponent<T>() { foreach (Component c in comps) if (c is T t) return t; return default; }
    public T[] GetComponents<T>() { List<T> l = new(); foreach (Component c in comps) if (c is T t) l.Add(t); return l.ToArray(); }
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

    /// <summary>Self first, then descendants depth first; active objects only unless asked.</summary>
    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        List<T> l = new();
        if (includeInactive || activeInHierarchy) Collect(l, includeInactive);
        return l.ToArray();
    }

    void Collect<T>(List<T> l, bool all)
    {
        foreach (Component c in comps) if (c is T t) l.Add(t);
        foreach (Transform k in transform.kids) if (all || k.go.activeSelf) k.go.Collect(l, all);
    }

    public T GetComponentInParent<T>()
    {
        for (Transform t = transform; !(t is null); t = t.par)
            foreach (Component c in t.go.comps) if (c is T r) return r;
        return default;
    }
}

public class Component : Object
{
    internal GameObject go;
    internal bool awoken;

    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public override string name { get => go.name; set => go.name = value; }
    public string tag { get => go.tag; set => go.tag = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public T[] GetComponents<T>() => go.GetComponents<T>();
    public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

    internal virtual void OnAwoken() { }
    internal virtual void Tick(float dt) { }

    /// <summary>The stand-in's own components copy their whole state.</summary>
    internal virtual Component CloneFor(GameObject g)
    {
        var c = (Component)MemberwiseClone();
        c.go = g;
        c.awoken = c.destroyed = false;
        return c;
    }

    /// <summary>A screen line for this object; not while the host builds a scene.</summary>
    internal void Show(string kind, string value)
    {
        if (EngineHost.live) EngineHost.Output.WriteLine(kind + " " + EngineHost.Path(transform) + ": " + value);
    }
}

public class Behaviour : Component
{
    bool on = true;
    /// <summary>
    /// Changing enabled sends no OnEnable or OnDisable message here, unlike Unity; a disabled
    /// script only stops getting messages.
    /// </summary>
    public bool enabled { get => on; set { if (on != value) { on = value; OnEnabledChanged(); } } }
    internal virtual void OnEnabledChanged() { }
    internal bool Live => on && !destroyed && go.activeInHierarchy;
}

/// <summary>Base of game scripts; messages (Awake, Start, Update...) are found by name.</summary>
public class MonoBehaviour : Behaviour
{
    internal bool started;

    internal override void OnAwoken()
    {
        EngineHost.unstarted.Add(this);
        EngineHost.Send(this, "Awake", null);
    }

    /// <summary>Created fresh, so field initialisers run; serialized fields are copied after.</summary>
    internal override Component CloneFor(GameObject g)
    {
        var c = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
        c.go = g;
        c.enabled = enabled;
        return c;
    }
}

public class Transform : Component
{
    internal Transform par;
    internal readonly List<Transform> kids = new();
    Vector3 lp, ls = Vector3.one;
    Quaternion lr = Quaternion.identity;

    public Vector3 localPosition { get => lp; set => lp = value; }
    public Quaternion localRotation { get => lr; set => lr = value; }
    public Vector3 localScale { get => ls; set => ls = value; }
    public Transform parent { get => par; set => SetParent(value, true); }
    public Vector3 position { get => par is null ? lp : par.Point(lp); set => lp = par is null ? value : par.InversePoint(value); }
    public Quaternion rotation { get => par is null ? lr : par.rotation * lr; set => lr = par is null ? value : Quaternion.Inverse(par.rotation) * value; }
    public Vector3 lossyScale => par is null ? ls : Vector3.Scale(par.lossyScale, ls);
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
    public Vector3 forward => rotation * Vector3.forward;

    /// <summary>Rotates by Euler angles about the local axes.</summary>
    public void Rotate(Vector3 eulers) => lr = (lr * Quaternion.Euler(eulers)).Normalized();
    public void LookAt(Transform target) => LookAt(target.position);
    public void LookAt(Vector3 worldPosition)
    {
        Vector3 d = worldPosition - position;
        if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
    }

    public void SetParent(Transform p, bool worldPositionStays)
    {
        Vector3 wp = position, ws = lossyScale;
        Quaternion wr = rotation;
        par?.kids.Remove(this);
        par = p;
        p?.kids.Add(this);
        if (!worldPositionStays) return;
        position = wp;
        rotation = wr;
        ls = p is null ? ws : Div(ws, p.lossyScale);
    }

    Vector3 Point(Vector3 v) { v = lp + lr * Vector3.Scale(ls, v); return par is null ? v : par.Point(v); }
    Vector3 InversePoint(Vector3 w) => Div(Quaternion.Inverse(lr) * ((par is null ? w : par.InversePoint(w)) - lp), ls);
    static float D(float a, float b) => b == 0f ? 0f : a / b;
    static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z));
}
