using UnityEngine;

/// <summary>
/// Marks newly selected units, unmarks deselected ones and clicks when something was selected.
/// </summary>
public class UnitSelectionObserver : Observer {
    public override void OnNotify(SubjectEvent subEvent) {
        if (subEvent is UnitSelectionEvent) {
            UnitSelectionEvent selectionEvent = subEvent as UnitSelectionEvent;
            Player player = selectionEvent.EventSender;
            // Deselected first, so a unit in both lists ends up marked.
            foreach (Unit unit in selectionEvent.DeselectedUnits) {
                if (unit != null) {
                    player.Visuals.MarkUnit(unit, false);
                }
            }
            foreach (Unit unit in selectionEvent.SelectedUnits) {
                player.Visuals.MarkUnit(unit, true);
            }
            if (selectionEvent.SelectedUnits.Count > 0) {
                player.Sounds.PlayAudio(PlayerAudio.AudioType.SELECT_UNIT);
            }
        }
    }
}
