/*
 * Reacts to player events by updating that player's models, UI text, cursor and sounds. OnNotify
 * tests the event's concrete type in turn and handles only the first match. For resource and
 * population events, this observer itself adds the deltas to the player's totals and then prints
 * the new values. Mouse-over events pick a cursor sprite from the target type and the current
 * selection, mouse-exit events undo the hover feedback, and status events write notifier or info
 * messages, some with the alarm.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerUIObserver : Observer {
    /// <summary>
    /// Loaded when the observer is constructed. The indexes used below (0 to 4) rely on the order
    /// in which LoadAll returns the sprites in that folder, so the folder needs at least five.
    /// </summary>
    private Sprite[] secondaryCommandMouseSprites = Resources.LoadAll<Sprite>("secondary_commands");

    public override void OnNotify(SubjectEvent subEvent) {
        if (subEvent is ResourceChangeEvent) {
            ResourceChangeEvent resourceEvent = subEvent as ResourceChangeEvent;
            PlayerUI playerUserInterface = resourceEvent.EventSender.UserInterface;
            PlayerResources resources = resourceEvent.EventSender.AllResources;
            switch (resourceEvent.TypeOfResource) {
                case ResourceType.METAL:
                    // Adds a signed delta, then shows the new total. For example, starting at 0,
                    // the +600 from Player.Start gives Metal 600 and the text "600".
                    resources.Metal += resourceEvent.ResourceChangeAmount;
                    playerUserInterface.SetText(PlayerUI.PlayerUIElement.METAL, string.Empty + resources.Metal);
                    break;
                case ResourceType.SOLAR_POWER:
                    resources.SolarPower += resourceEvent.ResourceChangeAmount;
                    playerUserInterface.SetText(PlayerUI.PlayerUIElement.SOLAR_POWER, string.Empty + resources.SolarPower);
                    break;
            }
        } else if (subEvent is MouseOverEvent) {
            MouseOverEvent mouseEvent = subEvent as MouseOverEvent;
            PlayerUI playerUserInterface = mouseEvent.EventSender.UserInterface;
            MonoBehaviour mouseOverObject = mouseEvent.MouseOverObject;
            // The helper text is set for every hovered object, before the type checks.
            playerUserInterface.SetText(PlayerUI.PlayerUIElement.HELPER, mouseEvent.HelperText);
            if (mouseOverObject is Unit) {
                PlayerUnitManager playerUnitManager = mouseEvent.EventSender.Units;
                // && binds tighter than ||, so this reads as a battleship or fighter selected, or
                // a city ship selected that has weapons. Otherwise the sprite is left unchanged.
                if (playerUnitManager.HasUnitWithSpecificTypeSelected(UnitType.BATTLESHIP) ||
                    playerUnitManager.HasUnitWithSpecificTypeSelected(UnitType.FIGHTER) ||
                    playerUnitManager.HasUnitWithSpecificTypeSelected(UnitType.CITYSHIP) && playerUnitManager.CityShipHasWeapons) {
                    playerUserInterface.PlayerCursor.ChangeSecondaryCommandIndicator(secondaryCommandMouseSprites[1]);
                }
            } else if (mouseOverObject is Resource) {
                // Resource targets only change the cursor while a worker is selected.
                if (!mouseEvent.EventSender.Units.HasUnitWithSpecificTypeSelected(UnitType.WORKER)) {
                    return;
                }
                ResourceType resourceType = (mouseOverObject as Resource).Type;
                switch (resourceType) {
                    case ResourceType.METAL:
                        playerUserInterface.PlayerCursor.ChangeSecondaryCommandIndicator(secondaryCommandMouseSprites[4]);
                        break;
                    case ResourceType.SOLAR_POWER:
                        playerUserInterface.PlayerCursor.ChangeSecondaryCommandIndicator(secondaryCommandMouseSprites[3]);
                        break;
                }
            } else if (mouseOverObject is BuildablePart) {
                BuildablePart part = mouseOverObject as BuildablePart;
                // A part that already holds a building gets no cost preview or indicator.
                if (part.HasBuilding) {
                    return;
                }
                if (mouseEvent.EventSender.Units.HasUnitWithSpecificTypeSelected(UnitType.CITYSHIP)) {
                    playerUserInterface.PlayerCursor.ShowSecondaryCommandIndicator(true);
                    playerUserInterface.PlayerCursor.ChangeSecondaryCommandIndicator(secondaryCommandMouseSprites[0]);
                    // Cost.x is shown as the solar power cost and Cost.y as the metal cost.
                    Vector2 cost = part.Cost;
                    playerUserInterface.SetText(PlayerUI.PlayerUIElement.SOLAR_POWER_DECREASE, "-" + cost.x);
                    playerUserInterface.SetText(PlayerUI.PlayerUIElement.METAL_DECREASE, "-" + cost.y);
                }
            } else if(mouseOverObject is WorldGrid) {
                // Any grid hover switches to sprite 2, whatever is selected.
                playerUserInterface.PlayerCursor.ChangeSecondaryCommandIndicator(secondaryCommandMouseSprites[2]);
            } else if (mouseOverObject is CreatablePart) {
                CreatablePart part = mouseOverObject as CreatablePart;
                // Creatable parts are highlighted and priced without checking the selection. The
                // exit handler removes the highlight.
                part.Highlight(true);
                Vector2 cost = part.Cost;
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.SOLAR_POWER_DECREASE, "-" + cost.x);
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.METAL_DECREASE, "-" + cost.y);
            }
        } else if (subEvent is UnitSelectionEvent) {
            // show secondary command indicator when player selects unit with secondary command, hide it when nothing is selected
            UnitSelectionEvent selectionEvent = subEvent as UnitSelectionEvent;
            PlayerUI playerUserInterface = selectionEvent.EventSender.UserInterface;
            // If units are selected but none has a secondary command, the indicator is left as it
            // was.
            if (selectionEvent.EventSender.Units.SelectedUnitsCount > 0) {
                if (selectionEvent.EventSender.Units.HasUnitWithSecondayCommand()) {
                    playerUserInterface.PlayerCursor.ShowSecondaryCommandIndicator(true);
                }
            } else {
                playerUserInterface.PlayerCursor.ShowSecondaryCommandIndicator(false);
            }
        } else if (subEvent is MouseOverExitEvent) {
            // hide secondary command indicator when player's mouse exits buildable part
            MouseOverExitEvent mouseOverExitEvent = subEvent as MouseOverExitEvent;
            PlayerUI playerUserInterface = mouseOverExitEvent.EventSender.UserInterface;
            MonoBehaviour mouseOverObject = mouseOverExitEvent.MouseOverObject;
            playerUserInterface.SetText(PlayerUI.PlayerUIElement.HELPER, string.Empty);
            if (mouseOverObject is BuildablePart) {
                // The indicator stays on while the selection still has a secondary command,
                // because selection turns it on as well as hovering a buildable part.
                if (mouseOverExitEvent.EventSender.Units.SelectedUnitsCount <= 0 || !mouseOverExitEvent.EventSender.Units.HasUnitWithSecondayCommand()) {
                    playerUserInterface.PlayerCursor.ShowSecondaryCommandIndicator(false);
                }
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.SOLAR_POWER_DECREASE, string.Empty);
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.METAL_DECREASE, string.Empty);
            } else if(mouseOverObject is CreatablePart) {
                (mouseOverObject as CreatablePart).Highlight(false);
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.SOLAR_POWER_DECREASE, string.Empty);
                playerUserInterface.SetText(PlayerUI.PlayerUIElement.METAL_DECREASE, string.Empty);
            }
        } else if (subEvent is PopulationChangeEvent) {
            PopulationChangeEvent populationEvent = subEvent as PopulationChangeEvent;
            PlayerUI playerUserInterface = populationEvent.EventSender.UserInterface;
            // Both deltas are added before printing. For example, 0 + 0 and 0 + 25 from
            // Player.Start give "0/25".
            populationEvent.EventSender.Population.CurrentPopulation += populationEvent.PopulationChangeAmount;
            populationEvent.EventSender.Population.MaxPopulation += populationEvent.PopulationCapacityChangeAmount;
            playerUserInterface.SetText(PlayerUI.PlayerUIElement.POPULATION, populationEvent.EventSender.Population.CurrentPopulation + "/" + populationEvent.EventSender.Population.MaxPopulation);
            // The notifier gets this text on each population event, whatever the deltas are.
            playerUserInterface.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "UNIT CREATED.");
        } else if (subEvent is PauseEvent) {
            PauseEvent pauseEvent = subEvent as PauseEvent;
            // The paused message follows the game's current state instead of toggling, so it stays
            // in step with Game.game.State.
            pauseEvent.EventSender.UserInterface.SetInfoMessage(PlayerUI.PlayerUIElement.PAUSED, Game.game.State == Game.GameState.PAUSED);
            PlayerUnitManager playerUnitManager = pauseEvent.EventSender.Units;
            // Each unit's movement agent is stopped or resumed. Units without a
            // UnitMovementComponent are skipped.
            foreach(Unit unit in playerUnitManager.Units) {
                UnitMovementComponent unitMovementComponent = unit.GetComponent<UnitMovementComponent>();
                if(unitMovementComponent != null) {
                    unitMovementComponent.StopOrResumeAgent();
                }
            }
        } else if(subEvent is VictoryEvent) {
            VictoryEvent victoryEvent = subEvent as VictoryEvent;
            // Victory plays the alarm before showing its message, while defeat only shows its
            // message.
            victoryEvent.EventSender.Sounds.PlayAudio(PlayerAudio.AudioType.ALARM);
            victoryEvent.EventSender.UserInterface.SetInfoMessage(PlayerUI.PlayerUIElement.VICTORY, true);
        } else if(subEvent is DefeatEvent) {
            DefeatEvent defeatEvent = subEvent as DefeatEvent;
            defeatEvent.EventSender.UserInterface.SetInfoMessage(PlayerUI.PlayerUIElement.DEFEAT, true);
        } else if(subEvent is NotEnoughResourcesEvent) {
            // This event and the two below carry a PlayerUI directly, not a Player, so no player
            // state is touched.
            NotEnoughResourcesEvent notEnoughResources = subEvent as NotEnoughResourcesEvent;
            notEnoughResources.UserInterface.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "NOT ENOUGH OF RESOURCES TO CREATE ANOTHER UNIT.");
        } else if(subEvent is NotEnoughPopulationEvent) {
            NotEnoughPopulationEvent notEnoughPopulation = subEvent as NotEnoughPopulationEvent;
            notEnoughPopulation.UserInterface.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "NOT ENOUGH OF POPULATION FOR ANTOHER UNIT.");
        } else if(subEvent is UnderAttackEvent) {
            UnderAttackEvent underAttackEvent = subEvent as UnderAttackEvent;
            underAttackEvent.PlayerGUI.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "YOU ARE UNDER ATTACK!");
        } else if (subEvent is DangerZoneExpandEvent) {
            // Danger zone and enemy attack warnings both write to the notifier and play the alarm.
            DangerZoneExpandEvent dangerEvent = subEvent as DangerZoneExpandEvent;
            dangerEvent.EventSender.UserInterface.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "DANGER ZONES EXPANDING!");
            dangerEvent.EventSender.Sounds.PlayAudio(PlayerAudio.AudioType.ALARM);
        } else if (subEvent is EnemyAttackEvent) {
            EnemyAttackEvent attackEvent = subEvent as EnemyAttackEvent;
            attackEvent.EventSender.UserInterface.SetText(PlayerUI.PlayerUIElement.NOTIFIER, "ENEMIES ARE COMING!");
            attackEvent.EventSender.Sounds.PlayAudio(PlayerAudio.AudioType.ALARM);
        }
    }
}
