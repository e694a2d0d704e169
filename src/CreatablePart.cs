using UnityEngine;

/// <summary>
/// A dock button that creates a unit when clicked; lit while the pointer is on it.
/// </summary>
public class CreatablePart : UnitCreationPart
{
    private Color originalColor;
    private bool highlighted;

    /// <summary>
    /// Paints the renderer in the highlight colour, or back in its own colour.
    /// </summary>
    public void Highlight(bool highlight)
    {
        if (highlight == this.highlighted)
        {
            return;
        }
        this.highlighted = highlight;
        Material material = this.GetComponent<Renderer>().material;
        if (highlight)
        {
            this.originalColor = material.color;
            material.color = new Color(1f, 1f, 0f, 1f);
        }
        else
        {
            material.color = this.originalColor;
        }
    }

    private void OnMouseEnter()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverEvent(player, this, this.Type + ": left click to create it."));
    }

    private void OnMouseExit()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverExitEvent(player, this));
    }
}
