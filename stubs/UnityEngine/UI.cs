// A stand-in for the Unity engine: UI texts and images (shown as screen lines) and the event system.
using System.Globalization;

namespace UnityEngine.UI;

public class Text : Behaviour
{
    string current = "";
    public string text { get => current; set { if ((value ?? "") != current) Show("text", current = value ?? ""); } }
}

public class Image : Behaviour
{
    Sprite current;
    float fill = 1f;

    public Sprite sprite { get => current; set { if (!ReferenceEquals(current, value)) Show("sprite", (current = value) is null ? "none" : value.name); } }

    public float fillAmount
    {
        get => fill;
        set { if (Mathf.Clamp01(value) != fill) Show("fill", (fill = Mathf.Clamp01(value)).ToString("0.##", CultureInfo.InvariantCulture)); }
    }

    internal override void OnEnabledChanged() => Show("enabled", enabled.ToString());
}
