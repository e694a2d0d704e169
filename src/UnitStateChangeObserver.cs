/// <summary>
/// Plays the command sound when a human player's unit starts moving, gathering, attacking or building.
/// </summary>
public class UnitStateChangeObserver : Observer
{
    public override void OnNotify(SubjectEvent subEvent)
    {
        UnitStateChangeEvent stateEvent = subEvent as UnitStateChangeEvent;
        if (stateEvent == null)
        {
            return;
        }
        // The new state is checked first: the first IDLE is sent before the unit has its Info.
        PlayerAudio.AudioType sound;
        switch (stateEvent.NewState)
        {
            case UnitState.MOVING:
                sound = PlayerAudio.AudioType.MOVE_COMMAND;
                break;
            case UnitState.GATHERING:
                sound = PlayerAudio.AudioType.GATHER_COMMAND;
                break;
            case UnitState.ATTACKING:
                sound = PlayerAudio.AudioType.ATTACK_COMMAND;
                break;
            case UnitState.BUILDING:
                sound = PlayerAudio.AudioType.BUILD_COMMAND;
                break;
            default:
                return;
        }
        Player player = stateEvent.Unit.GetPlayer();
        if (player.Info.Type == PlayerType.HUMAN)
        {
            player.Sounds.PlayAudio(sound);
        }
    }
}
