using UnityEngine;

/// <summary>
/// Win trigger: the level is won when a unit of the configured type enters the collider. Other
/// units, and any unit once the game is over, are ignored.
/// </summary>
public class Finish : MonoBehaviour {

    [SerializeField]
    private UnitType UnitTypeToFinishThisLevel;
    private void OnTriggerEnter(Collider col)
    {
        Unit unit = col.GetComponent<Unit>();
        if(unit == null)
        {
            return;
        }
        if(unit.Info.Type == UnitTypeToFinishThisLevel && Game.game.State != Game.GameState.OVER)
        {
            Game.game.EndGame(true);
        }
    }
    
    private void OnMouseEnter()
    {
        Player player = Game.game.HumanPlayer;
        // The hover help names the required unit type in upper case.
        player.NotifyObservers(new MouseOverEvent(player, this, "FINISH: move your " + UnitTypeToFinishThisLevel.ToString().ToUpper() + " here to win."));
    }

    private void OnMouseExit()
    {
        Player player = Game.game.HumanPlayer;
        player.NotifyObservers(new MouseOverExitEvent(player, this));
    }

}
