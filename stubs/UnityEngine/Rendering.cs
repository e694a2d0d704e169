// A stand-in for the Unity engine: camera, renderers, animator, audio and immediate-mode GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

/// <summary>Perspective camera at its transform; the screen is Screen.width x Screen.height.</summary>
public class Camera : Behaviour
{
    public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
    public int cullingMask = -1;
    public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
    public Color backgroundColor;

    public float aspect => (float)Screen.width / Screen.height;
    float Tan => (float)Math.Tan(fieldOfView * Math.PI / 360.0);
    internal override void OnAwoken() => EngineHost.cams.Add(this);
    internal override void OnEnabledChanged() { if (enabled && awoken) { EngineHost.cams.Remove(this); EngineHost.cams.Add(this); } }

    public Ray ScreenPointToRay(Vector3 position)
    {
        Vector3 d = new Vector3((position.x / Screen.width * 2f - 1f) * Tan * aspect, (position.y / Screen.height * 2f - 1f) * Tan, 1f);
        Quaternion q = transform.rotation;
        return new Ray(transform.position + q * (d * nearClipPlane), q * d);
    }

    /// <summary>Pixels from the bottom left; z is the depth in front of the camera.</summary>
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
        return new Vector3((l.x / (l.z * Tan * aspect) + 1f) / 2f * Screen.width, (l.y / (l.z * Tan) + 1f) / 2f * Screen.height, l.z);
    }

    public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
}

/// <summary>A renderer's material; a new colour shows on screen.</summary>
public class Material : Object
{
    internal Renderer owner;
    internal Color current = Color.white;
    public Color color { get => current; set { if (current != value) owner.Show("color", (current = value).ToString()); } }
}

public class Renderer : Component
{
    Material mat;
    public Material material => mat ??= new Material { owner = this };

    /// <summary>Its position is in front of the pointer camera and inside its view.</summary>
    public bool isVisible
    {
        get
        {
            // Only the pointer camera and the single point at the transform count here. In Unity,
            // isVisible is true when any part of the renderer's bounds is seen by any camera, the
            // scene view included.
            Camera cam = EngineHost.PointerCamera;
            if (cam is null || !go.activeInHierarchy || (cam.cullingMask & (1 << go.layer)) == 0) return false;
            Vector3 v = cam.ScreenToViewportPoint(cam.WorldToScreenPoint(transform.position));
            return v.z > cam.nearClipPlane && v.z < cam.farClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
        }
    }

    internal override Component CloneFor(GameObject g)
    {
        var r = (Renderer)base.CloneFor(g);
        if (!(mat is null)) r.mat = new Material { owner = r, current = mat.current };
        return r;
    }
}

public struct AnimatorStateInfo { }

public abstract class StateMachineBehaviour : ScriptableObject
{
    public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
}

/// <summary>Triggers enter the states the host attached; bools show when they change.</summary>
public class Animator : Behaviour
{
    Dictionary<string, List<StateMachineBehaviour>> states = new();
    Dictionary<string, bool> bools = new();

    public void AddState(string trigger, StateMachineBehaviour behaviour)
    {
        if (!states.TryGetValue(trigger, out var l)) states[trigger] = l = new List<StateMachineBehaviour>();
        l.Add(behaviour);
    }

    public void SetTrigger(string name)
    {
        Show("trigger", name);
        // Here the matching state behaviours run at once, inside SetTrigger. In Unity, a trigger
        // only sets a parameter, and OnStateEnter runs later, when the animator updates and a
        // transition enters the state.
        if (states.TryGetValue(name, out var l))
            foreach (StateMachineBehaviour b in l.ToArray()) b.OnStateEnter(this, new AnimatorStateInfo(), 0);
    }

    public void SetBool(string name, bool value)
    {
        if (bools.TryGetValue(name, out bool old) ? old == value : !value) return;
        bools[name] = value;
        Show("bool", name + " = " + value);
    }

    internal override Component CloneFor(GameObject g)
    {
        var a = (Animator)base.CloneFor(g);
        a.states = new Dictionary<string, List<StateMachineBehaviour>>();
        foreach (var s in states) a.states[s.Key] = new List<StateMachineBehaviour>(s.Value);
        a.bools = new Dictionary<string, bool>(bools);
        return a;
    }
}

public class Sprite : Object { }
public class Texture : Object { }

public class Texture2D : Texture
{
    static Texture2D white;
    public static Texture2D whiteTexture => white ??= new Texture2D { name = "white" };
}

/// <summary>Immediate-mode drawing: nothing shows on this screen.</summary>
public static class GUI
{
    public static Color color = Color.white;
    public static void DrawTexture(Rect position, Texture image) { }
}

public class AudioClip : Object
{
    /// <summary>
    /// Here the length can be set and defaults to 1 second. In Unity it is read-only and comes from
    /// the clip's audio data.
    /// </summary>
    public float length { get; set; } = 1f;
}

/// <summary>Play shows the clip's name; it then plays for length / |pitch| seconds.</summary>
public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float pitch = 1f, volume = 1f;
    public bool playOnAwake = true;
    double until = -1;

    public bool isPlaying => EngineHost.now < until;

    public void Play()
    {
        if (clip is null) return;
        Show("sound", clip.name);
        until = EngineHost.now + clip.length / Math.Abs(pitch);
    }

    internal override void OnAwoken() { if (playOnAwake && enabled) Play(); }
}

public class AudioListener : Behaviour { }
