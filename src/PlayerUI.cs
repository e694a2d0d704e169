using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's screen texts (child Texts named after the elements) and animated messages.
/// </summary>
public class PlayerUI : MonoBehaviour {
    public enum PlayerUIElement { METAL, SOLAR_POWER, POPULATION, HELPER, NOTIFIER, SOLAR_POWER_DECREASE, METAL_DECREASE, PAUSED, VICTORY, DEFEAT }

    private Dictionary<string, Text> texts;
    private Animator animator;

    public PlayerCursor PlayerCursor {
        get;
        set;
    }

    private void Awake() {
        // Gathered in Awake, since Player.Start writes the first values.
        this.texts = new Dictionary<string, Text>();
        foreach (Text text in this.GetComponentsInChildren<Text>()) {
            this.texts[text.gameObject.name] = text;
        }
        this.animator = this.GetComponent<Animator>();
    }

    public void SetText(PlayerUIElement element, string text) {
        Text uiText;
        if (this.texts.TryGetValue(element.ToString(), out uiText)) {
            uiText.text = text;
        }
    }

    public void SetInfoMessage(PlayerUIElement element, bool show) {
        this.animator.SetBool(element.ToString(), show);
    }

    public void EndGame() {
        // The EndGame state loads the menu.
        this.animator.SetTrigger("EndGame");
    }
}
