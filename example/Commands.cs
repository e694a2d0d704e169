using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// One input action a line: point NAME | point X Y | point X Y Z, down B, up B, press B, axis NAME V,
    /// frames N, button NAME, look. B is an input button name or mouse0, mouse1, mouse2.
    /// </summary>
    public static class Commands
    {
        public static void Run(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            string arg = words.Length > 1 ? words[1] : string.Empty;
            switch (words[0])
            {
                case "point":
                    Point(words);
                    break;
                case "down":
                    Input.SetButton(arg, true);
                    break;
                case "up":
                    Input.SetButton(arg, false);
                    break;
                case "press":
                    // Held for one frame, released the next.
                    Input.SetButton(arg, true);
                    EngineHost.Step();
                    Input.SetButton(arg, false);
                    EngineHost.Step();
                    break;
                case "axis":
                    Input.SetAxis(arg, Number(words[2]));
                    break;
                case "frames":
                    for (int i = int.Parse(arg); i > 0 && !EngineHost.QuitRequested; i--)
                    {
                        EngineHost.Step();
                    }
                    break;
                case "button":
                    if (Scenes.Buttons.TryGetValue(arg, out Action click))
                    {
                        click();
                    }
                    break;
                case "look":
                    foreach (GameObject go in EngineHost.SceneObjects.Where(o => o.activeInHierarchy).ToList())
                    {
                        Transform t = go.transform;
                        EngineHost.Output.WriteLine(Path(t) + " " + t.position + " rot " + t.eulerAngles + " scale " + t.localScale);
                    }
                    break;
                default:
                    EngineHost.Output.WriteLine("unknown input: " + line);
                    break;
            }
        }

        /// <summary>
        /// Puts the pointer on a named object's screen point (the first active one whose name begins
        /// with NAME), on a screen point, or on a world point's screen point.
        /// </summary>
        private static void Point(string[] words)
        {
            Camera camera = EngineHost.PointerCamera;
            if (words.Length == 3)
            {
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0f);
                return;
            }
            Vector3 world;
            if (words.Length == 4)
            {
                world = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
            }
            else
            {
                GameObject target = EngineHost.SceneObjects.FirstOrDefault(o => o.activeInHierarchy && o.name.StartsWith(words[1], StringComparison.Ordinal));
                if (target == null || camera == null)
                {
                    EngineHost.Output.WriteLine("nothing to point at: " + words[1]);
                    return;
                }
                world = target.transform.position;
            }
            Vector3 screen = camera.WorldToScreenPoint(world);
            Input.mousePosition = new Vector3(screen.x, screen.y, 0f);
        }

        private static string Path(Transform t)
        {
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }

        private static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
