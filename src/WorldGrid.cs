/*
 * Reports mouse hover over the grid to the human player, with an empty label rather than a unit's
 * uppercase name.
 */
using UnityEngine;
public class WorldGrid : MonoBehaviour
{
	private void OnMouseEnter()
	{
		Player humanPlayer = Game.game.HumanPlayer;
		humanPlayer.NotifyObservers(new MouseOverEvent(humanPlayer, this, string.Empty));
	}
	private void OnMouseExit()
	{
		Player humanPlayer = Game.game.HumanPlayer;
		humanPlayer.NotifyObservers(new MouseOverExitEvent(humanPlayer, this));
	}
}
