using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through the stand-in, as its Program does, and reads the screen.</summary>
static class Play
{
    static StringWriter screen;

    /// <summary>Registers the example and loads a scene; a map runs two frames so its scripts start.</summary>
    public static StringWriter Start(int scene)
    {
        Scenes.Register();
        EngineHost.Output = screen = new StringWriter();
        EngineHost.LoadScene(scene);
        if (scene > 0) Run("frames 2");
        return screen;
    }

    public static void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line); }

    public static void Seconds(double s) => Run("frames " + (int)Math.Round(s * 50));

    /// <summary>The screen lines printed since the start or the last Forget.</summary>
    public static string Shown => screen.ToString();

    public static void Forget() => screen.GetStringBuilder().Clear();

    public static int Count(string line) => Shown.Split('\n').Count(l => l.TrimEnd() == line);

    public static GameObject Find(string name) => EngineHost.SceneObjects.First(o => o.name == name);

    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    public static bool Gone(string name) => EngineHost.SceneObjects.All(o => o.name != name);

    public static float Health(string name) => Get<UnitStats>(name).Health;

    public static Unit U(string name) => Get<Unit>(name);

    public static Player Human => Get<Player>("Human");

    public static Vector3 Pos(string name) => Find(name).transform.position;

    /// <summary>Moves an object on the ground (to reach a state quickly).</summary>
    public static void Put(string name, float x, float z) => Find(name).transform.position = new Vector3(x, 0f, z);

    /// <summary>Points at a name or a world point "X Y Z", lets hover happen, then presses the button.</summary>
    public static void Click(string target, string button = "mouse0") => Run("point " + target, "frames 1", "press " + button);

    public static void Near(Vector3 expected, Vector3 actual, float within = 1.5f) =>
        Assert.True(Vector3.Distance(expected, actual) <= within, $"expected {expected}, got {actual}");
}
