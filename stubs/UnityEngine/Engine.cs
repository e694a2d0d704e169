// A stand-in for the Unity engine: the frame loop, scenes, assets, input and the host's controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace UnityEngine;

/// <summary>Does the Unity player's part: scenes, resources, frames. Used by the example and tests.</summary>
public static class EngineHost
{
    public static float FrameStep = 0.02f;
    public static System.IO.TextWriter Output = Console.Out;
    public static bool QuitRequested { get; internal set; }

    internal static double now;
    internal static int sceneIndex, sceneRequest = -1;
    internal static bool live;
    internal static readonly List<GameObject> objs = new();
    internal static readonly List<(string path, Object asset)> res = new();
    internal static readonly List<Camera> cams = new();
    internal static List<Component> unawoken = new();
    internal static List<MonoBehaviour> unstarted = new();
    static readonly Dictionary<int, Action> scenes = new();
    static readonly List<(Object obj, double due)> doomed = new();
    static List<(Collider, Collider)> touching = new();
    static GameObject hovered;
    static readonly Dictionary<(Type, string), Action<MonoBehaviour, object>> messages = new();
    static readonly Dictionary<Type, List<FieldInfo>> serialized = new();
    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

    /// <summary>A GameObject given here becomes a prefab: out of the scene, never awoken or updated.</summary>
    public static void RegisterResource(string path, Object asset)
    {
        res.Add((path, asset));
        if (asset is GameObject g) MakeAsset(g);
    }

    static void MakeAsset(GameObject g)
    {
        g.asset = true;
        objs.Remove(g);
        foreach (Transform k in g.transform.kids) MakeAsset(k.go);
    }

    public static IEnumerable<GameObject> SceneObjects => objs.Where(g => !g.destroyed).ToList();

    /// <summary>The most recently enabled active camera.</summary>
    public static Camera PointerCamera => cams.LastOrDefault(c => c.Live);

    /// <summary>Destroys every scene object, prints "scene: N", runs the builder, then Awakes all.</summary>
    public static void LoadScene(int buildIndex)
    {
        bool was = live;
        Clear();
        sceneIndex = buildIndex;
        Output.WriteLine("scene: " + buildIndex);
        if (scenes.TryGetValue(buildIndex, out Action build)) build();
        AwakePending();
        live = was;
    }

    static void Clear()
    {
        foreach (GameObject g in objs) Kill(g);
        objs.Clear(); doomed.Clear(); touching.Clear(); cams.Clear(); unawoken.Clear(); unstarted.Clear();
        hovered = null;
        sceneRequest = -1;
        live = false;
    }

    /// <summary>Forgets scenes, resources, objects and input.</summary>
    public static void Reset()
    {
        Clear();
        foreach (var r in res) if (r.asset is GameObject g) Kill(g);
        res.Clear(); scenes.Clear();
        now = 0; sceneIndex = 0; QuitRequested = false;
        Input.Reset(); LayerMask.Reset(); Random.Reset();
    }

    /// <summary>One frame, in the contract's order.</summary>
    public static void Step()
    {
        live = true;
        AwakePending();
        Input.NextFrame();
        Pointer();
        var starting = unstarted;
        unstarted = new();
        foreach (MonoBehaviour b in starting)
            if (!b.destroyed && !b.Live) unstarted.Add(b);
            else if (!b.destroyed) { b.started = true; Send(b, "Start", null); }
        // Unity sends trigger messages in its physics step before Update, and also sends
        // FixedUpdate and LateUpdate. This frame sends neither FixedUpdate nor LateUpdate, and it
        // delivers triggers after Update and the agents' Tick.
        foreach (MonoBehaviour b in Behaviours()) if (b.Live) Send(b, "Update", null);
        foreach (Component c in Comps<Component>()) c.Tick(FrameStep);
        Triggers();
        foreach (MonoBehaviour b in Behaviours()) if (b.Live) Send(b, "OnGUI", null);
        EndFrame();
        live = false;
    }

    static void EndFrame()
    {
        double end = now + FrameStep + 1e-6;
        var due = doomed.Where(d => d.due <= end).Select(d => d.obj).ToList();
        doomed.RemoveAll(d => d.due <= end);
        foreach (Object o in due)
            if (o is GameObject g && !g.destroyed)
            {
                g.transform.par?.kids.Remove(g.transform);
                Kill(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                // A Transform on its own is skipped silently here, whereas Unity refuses to
                // destroy it and logs an error.
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
        objs.RemoveAll(g => g.destroyed);
        if (sceneRequest >= 0) LoadScene(sceneRequest);
        now += FrameStep;
    }

    static void Kill(GameObject g)
    {
        g.destroyed = true;
        foreach (Component c in g.comps) c.destroyed = true;
        foreach (Transform k in g.transform.kids) Kill(k.go);
    }

    internal static void Destroy(Object obj, float t) { if (!(obj is null)) doomed.Add((obj, now + t)); }

    internal static void Added(Component c)
    {
        if (live && !c.go.asset && c.go.activeInHierarchy) Wake(c);
        else unawoken.Add(c);
    }

    static void Wake(Component c)
    {
        if (c.awoken) return;
        c.awoken = true;
        c.OnAwoken();
    }

    /// <summary>Awakes the waiting components whose objects are active now.</summary>
    internal static void AwakePending()
    {
        bool was = live;
        live = true;
        var list = unawoken;
        unawoken = new();
        foreach (Component c in list)
            if (c.destroyed || c.go.asset) continue;
            else if (c.go.activeInHierarchy) Wake(c);
            else unawoken.Add(c);
        live = was;
    }

    internal static List<T> Comps<T>() where T : Component
    {
        List<T> l = new();
        foreach (GameObject g in objs)
            if (!g.destroyed && g.activeInHierarchy)
                foreach (Component c in g.comps) if (c is T t) l.Add(t);
        return l;
    }

    static List<MonoBehaviour> Behaviours() => Comps<MonoBehaviour>().Where(b => b.started && b.Live).ToList();

    /// <summary>Calls a message method (any access, base classes too) by name, if the script has one.</summary>
    internal static void Send(MonoBehaviour b, string message, object arg)
    {
        Type type = b.GetType();
        if (!messages.TryGetValue((type, message), out var call))
        {
            MethodInfo m = null;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType) m = t.GetMethod(message, Declared);
            if (m != null)
            {
                ParameterExpression pb = Expression.Parameter(typeof(MonoBehaviour)), pa = Expression.Parameter(typeof(object));
                call = Expression.Lambda<Action<MonoBehaviour, object>>(Expression.Call(Expression.Convert(pb, m.DeclaringType), m,
                    m.GetParameters().Select(p => Expression.Convert(pa, p.ParameterType))), pb, pa).Compile();
            }
            messages[(type, message)] = call;
        }
        call?.Invoke(b, arg);
    }

    static void SendAll(GameObject g, string message, object arg, bool startedOnly)
    {
        if (g.destroyed) return;
        foreach (Component c in g.comps.ToArray())
            if (c is MonoBehaviour b && b.awoken && b.Live && (b.started || !startedOnly)) Send(b, message, arg);
    }

    /// <summary>Hover follows the nearest collider under the pointer; objects whose scripts have not started wait.</summary>
    static void Pointer()
    {
        Camera cam = PointerCamera;
        GameObject hit = null;
        if (!(cam is null) && Physics.Cast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit h, cam.cullingMask)) hit = h.collider.go;
        if (!ReferenceEquals(hit, hovered))
        {
            if (!(hit is null) && hit.comps.Any(c => c is MonoBehaviour b && b.Live && !b.started)) hit = null;
            if (!(hovered is null)) SendAll(hovered, "OnMouseExit", null, true);
            hovered = hit;
            if (!(hit is null)) SendAll(hit, "OnMouseEnter", null, true);
        }
        if (hit is null) return;
        SendAll(hit, "OnMouseOver", null, true);
        // Only OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseDown are sent; Unity also sends
        // OnMouseUp and OnMouseDrag.
        if (Input.GetMouseButtonDown(0)) SendAll(hit, "OnMouseDown", null, true);
    }

    /// <summary>Each trigger against every other collider; enter and exit go to both objects.</summary>
    static void Triggers()
    {
        // Overlap is tested on the lo/hi boxes that each collider's Box gives, and no Rigidbody is
        // needed. Unity tests the real shapes and needs a Rigidbody on one of the pair.
        var cs = Comps<Collider>();
        int n = cs.Count;
        Vector3[] lo = new Vector3[n], hi = new Vector3[n];
        for (int i = 0; i < n; i++) cs[i].Box(out lo[i], out hi[i]);
        List<(Collider, Collider)> current = new();
        for (int i = 0; i < n; i++)
            for (int j = 0; j < n && cs[i].isTrigger; j++)
                if (j != i && !(cs[j].isTrigger && j < i) && !ReferenceEquals(cs[i].go, cs[j].go)
                    && lo[i].x <= hi[j].x && lo[j].x <= hi[i].x && lo[i].y <= hi[j].y && lo[j].y <= hi[i].y && lo[i].z <= hi[j].z && lo[j].z <= hi[i].z)
                    current.Add((cs[i], cs[j]));
        var before = touching.ToHashSet();
        var after = current.ToHashSet();
        var old = touching;
        touching = current;
        foreach (var p in old) if (!after.Contains(p)) Pair(p, "OnTriggerExit");
        foreach (var p in current) if (!before.Contains(p)) Pair(p, "OnTriggerEnter");
    }

    static void Pair((Collider, Collider) p, string message)
    {
        SendAll(p.Item1.go, message, p.Item2, false);
        SendAll(p.Item2.go, message, p.Item1, false);
    }

    internal static string Path(Transform t) => t.par is null ? t.go.name : Path(t.par) + "/" + t.go.name;

    /// <summary>Instantiate: clones the hierarchy, copies serialized fields (remapped), then Awakes.</summary>
    internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject source = original as GameObject ?? ((Component)original).go;
        Dictionary<Object, Object> map = new();
        GameObject root = Copy(source, map);
        foreach (var p in map) if (p.Key is MonoBehaviour m) CopyFields(m, (MonoBehaviour)p.Value, map);
        root.name = source.name + "(Clone)";
        root.transform.position = position;
        root.transform.rotation = rotation;
        bool was = live;
        live = true;
        foreach (Component c in root.GetComponentsInChildren<Component>(true)) Added(c);
        live = was;
        return map[original];
    }

    static GameObject Copy(GameObject s, Dictionary<Object, Object> map)
    {
        var g = new GameObject(s.name) { tag = s.tag, layer = s.layer, activeSelf = s.activeSelf };
        Transform t = g.transform, st = s.transform;
        map[s] = g;
        map[st] = t;
        t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
        foreach (Component c in s.comps)
            if (!(c is Transform)) g.comps.Add((Component)(map[c] = c.CloneFor(g)));
        foreach (Transform k in st.kids) Copy(k.go, map).transform.SetParent(t, false);
        return g;
    }

    /// <summary>Public and [SerializeField] instance fields, base classes included.</summary>
    static void CopyFields(MonoBehaviour s, MonoBehaviour d, Dictionary<Object, Object> map)
    {
        Type type = s.GetType();
        if (!serialized.TryGetValue(type, out var fields))
        {
            serialized[type] = fields = new();
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Storable(f.FieldType)) fields.Add(f);
        }
        foreach (FieldInfo f in fields) f.SetValue(d, Remap(f.GetValue(s), map));
    }

    /// <summary>
    /// Fields of plain [Serializable] classes are not copied by this stub's Instantiate, though
    /// Unity serializes them.
    /// </summary>
    static bool Storable(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsArray
        || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));

    /// <summary>References into the cloned hierarchy point at the clones; lists and arrays are copied.</summary>
    static object Remap(object v, Dictionary<Object, Object> map)
    {
        if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
        if (!(v is IList a)) return v;
        IList l = v is Array ? Array.CreateInstance(v.GetType().GetElementType(), a.Count) : (IList)Activator.CreateInstance(v.GetType());
        for (int i = 0; i < a.Count; i++)
            if (l is Array) l[i] = Remap(a[i], map); else l.Add(Remap(a[i], map));
        return l;
    }
}

public static class Time
{
    /// <summary>
    /// Always FrameStep, 0.02 by default, while Unity measures each real frame.
    /// </summary>
    public static float deltaTime => EngineHost.FrameStep;
    public static float time => (float)EngineHost.now;
}

/// <summary>Buttons, axes and the pointer, set by the host; down/up are taken at the start of a frame.</summary>
public static class Input
{
    static HashSet<string> held = new(), before = new(), down = new(), up = new();
    static readonly Dictionary<string, float> axes = new();

    /// <summary>
    /// The host can set this, unlike Unity, where it is read-only; it starts at the screen centre.
    /// </summary>
    public static Vector3 mousePosition { get; set; } = new(Screen.width / 2f, Screen.height / 2f, 0f);
    public static void SetButton(string name, bool held) { if (held) Input.held.Add(name); else Input.held.Remove(name); }
    public static void SetAxis(string name, float value) => axes[name] = value;
    public static bool GetButton(string name) => held.Contains(name);
    public static bool GetButtonDown(string name) => down.Contains(name);
    public static bool GetButtonUp(string name) => up.Contains(name);
    public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
    public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse" + button);
    public static bool GetMouseButtonUp(int button) => GetButtonUp("mouse" + button);

    internal static void NextFrame()
    {
        down = held.Except(before).ToHashSet();
        up = before.Except(held).ToHashSet();
        before = held.ToHashSet();
    }

    internal static void Reset()
    {
        held.Clear(); before.Clear(); down.Clear(); up.Clear(); axes.Clear();
        mousePosition = new(Screen.width / 2f, Screen.height / 2f, 0f);
    }
}

/// <summary>Seeded the same way on every Reset, so runs repeat.</summary>
public static class Random
{
    /// <summary>
    /// Seeded with 0, so every run repeats, whereas Unity seeds randomly at startup.
    /// </summary>
    static System.Random rng = new(0);
    /// <summary>
    /// Never returns max, though Unity's float Range may.
    /// </summary>
    public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    internal static void Reset() => rng = new System.Random(0);
}

public static class Screen
{
    /// <summary>
    /// Always 800 by 600 here; Unity reports the real window size.
    /// </summary>
    public static int width => 800;
    public static int height => 600;
}

public static class Application
{
    /// <summary>
    /// Only prints and sets QuitRequested; Unity closes the player.
    /// </summary>
    public static void Quit() { EngineHost.Output.WriteLine("quit"); EngineHost.QuitRequested = true; }
}

public static class Cursor
{
    /// <summary>
    /// Only stored; Unity hides the pointer when this is false.
    /// </summary>
    public static bool visible { get; set; } = true;
}

public static class Resources
{
    /// <summary>
    /// Finds only assets given to RegisterResource, by exact path.
    /// </summary>
    public static T Load<T>(string path) where T : Object => Find<T>(p => p == path).FirstOrDefault();
    /// <summary>Assets under path + "/", of type T, in registration order.</summary>
    public static T[] LoadAll<T>(string path) where T : Object => Find<T>(p => p.StartsWith(path + "/")).ToArray();
    static IEnumerable<T> Find<T>(Func<string, bool> match) => EngineHost.res.Where(r => match(r.path)).Select(r => r.asset).OfType<T>();
}

public struct LayerMask
{
    /// <summary>
    /// Only Default is known until SetLayerName is called; Unity also has its other built-in
    /// layers.
    /// </summary>
    static readonly Dictionary<string, int> names = new() { ["Default"] = 0 };
    public static int NameToLayer(string layerName) => names.TryGetValue(layerName, out int l) ? l : -1;
    public static void SetLayerName(int layer, string layerName) => names[layerName] = layer;
    internal static void Reset() { names.Clear(); names["Default"] = 0; }
}
