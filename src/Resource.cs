/*
 * Tells the human player's observers when the pointer enters or leaves this resource field;
 * entering sends a right-click hint that names its type.
 */
using UnityEngine;

/// <summary>
/// A field of METAL or SOLAR_POWER that workers gather.
/// </summary>
public class Resource : MonoBehaviour
{
    [SerializeField]
    private ResourceType _type;

    public ResourceType Type
    {
        get { return this._type; }
    }

    private void OnMouseEnter()
    {
        Player player = Game.game.HumanPlayer;
        // For example, SOLAR_POWER shows as "SOLAR POWER: right click...".
        player.NotifyObservers(new MouseOverEvent(player, this, this._type.ToString().Replace('_', ' ') + ": right click with a WORKER selected to gather it."));
    }

    private void OnMouseExit()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverExitEvent(player, this));
    }
}
