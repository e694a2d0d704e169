using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows selection by painting a unit's "Model" renderer in the player's colour.
/// </summary>
public class PlayerVisualEffects : MonoBehaviour {
    private Dictionary<Renderer, Color> originalColors = new Dictionary<Renderer, Color>();

    /// <summary>
    /// Marked: the player's colour, keeping the original; unmarked: the original colour back.
    /// </summary>
    public void MarkUnit(Unit unit, bool selected) {
        foreach (Renderer renderer in unit.GetComponentsInChildren<Renderer>()) {
            if (renderer.gameObject.tag != "Model") {
                continue;
            }
            if (selected) {
                if (!this.originalColors.ContainsKey(renderer)) {
                    this.originalColors[renderer] = renderer.material.color;
                }
                renderer.material.color = this.GetComponent<Player>().Info.PlayerColor;
            } else if (this.originalColors.ContainsKey(renderer)) {
                renderer.material.color = this.originalColors[renderer];
                this.originalColors.Remove(renderer);
            }
        }
    }
}
