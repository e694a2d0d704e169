/*
 * Turns each frame's mouse and keyboard input into commands that are run at once on the human
 * player. What is read depends on the game state: when the game is over only Jump, which exits, is
 * read; when paused only Cancel and Jump are read. Otherwise clicks are raycast into the world to
 * give primary, secondary or camera commands, and hotkeys give key commands. A left click also
 * starts a box selection that adds units under the box every frame until the button is released.
 * The camera updates only on frames that get past the paused and over checks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The HumanPlayerController makes the human player able to interact with the game.
/// </summary>
public class HumanPlayerController : PlayerControl
{

    private Player player;
    private PlayerCameraController playerCamera;

    private SelectionBox selectionBox;

    /// <summary>
    /// True from a left press in the world until the left button is released. It drives both the
    /// selection in the update and the drawing in OnGUI.
    /// </summary>
    private bool boxSelecting;

    private void Start()
    {
        this.selectionBox = new SelectionBox();

        this.player = this.GetComponent<Player>();
        this.playerCamera = this.player.CameraController;
        this.boxSelecting = false;
    }

    private void Update()
    {
        DoAccordingToUserInput();
    }

    /// <summary>
    /// Doing whatever input the user has requested.
    /// </summary>
    private void DoAccordingToUserInput()
    {
        // A left release ends box selection whatever the state, so no drag outlives its button.
        if (Input.GetMouseButtonUp(0))
        {
            this.boxSelecting = false;
        }
        // When the game is over, Jump exits, and the return below skips the camera and all other
        // input.
        if(Input.GetButtonDown("Jump") && Game.game.State == Game.GameState.OVER)
        {
            AddKeyCommand(KeyCommandType.EXIT);
        }
        if(Game.game.State == Game.GameState.OVER)
        {
            return;
        }

        // Cancel wins over Jump in the same frame. Jump exits only while paused; in play it shows
        // the minimap further down.
        if (Input.GetButtonDown("Cancel"))
        {
            AddKeyCommand(KeyCommandType.PAUSE);
        } else  if (Input.GetButtonDown("Jump") && Game.game.State == Game.GameState.PAUSED)
        {
            AddKeyCommand(KeyCommandType.EXIT);
        }

        // While paused, the method returns before world clicks, hotkeys, box selection and the
        // camera update.
        if (Game.game.State == Game.GameState.PAUSED)
        {
            return;
        }
        // Presses over UI elements are ignored, so UI buttons do not also act on the world. Only
        // one mouse button is handled per frame, with left checked first. Holding "Multiple" makes
        // left and right clicks add or queue instead of replace; middle clicks never queue.
        if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            AddMouseCommand(0, Input.GetButton("Multiple"));
            this.boxSelecting = true;
            this.selectionBox.StartPositon = Input.mousePosition;
        } else if (Input.GetMouseButtonDown(1) && !EventSystem.current.IsPointerOverGameObject())
        {
            AddMouseCommand(1, Input.GetButton("Multiple"));
        } else if(Input.GetMouseButtonDown(2) && !EventSystem.current.IsPointerOverGameObject())
        {
            AddMouseCommand(2, false);
        }


        // Because of the else-if chain, only the first matching hotkey in this order is handled
        // each frame.
        if (Input.GetButtonDown("Jump"))
        {
            AddKeyCommand(KeyCommandType.SHOW_MINIMAP);
        } else if (Input.GetButtonDown("Clear_Commands"))
        {
            AddKeyCommand(KeyCommandType.CLEAR_ALL_UNIT_COMMANDS);
        } else if (Input.GetButtonDown("Select_Cityship"))
        {
            AddKeyCommand(KeyCommandType.QUICK_SELECT_CITYSHIP);
        } else if (Input.GetButtonDown("Select_All_Units"))
        {
            AddKeyCommand(KeyCommandType.QUICK_SELECT_BETWEEN_ALL_UNITS);
        } else if (Input.GetButtonDown("Select_Idle_Workers"))
        {
            AddKeyCommand(KeyCommandType.QUICK_SELECT_IDLE_WORKER);
        }

        if (this.boxSelecting)
        {
            // Units already selected are skipped, because the additive SelectUnitCommand would
            // toggle them off. Units that leave the box stay selected.
            foreach (Unit unit in this.player.Units.Units)
            {
                if (this.player.Units.IsSelected(unit))
                {
                    continue;
                }
                // The box spans from the screen point where the drag began to the current mouse
                // position.
                if (this.selectionBox.IsWithinSelectionBounds(this.playerCamera.MyCamera, unit, Input.mousePosition))
                {
                    new SelectUnitCommand(unit.gameObject, true).Execute(player);
                }

            }
        }

        this.playerCamera.UpdateCamera();
    }

    /// <summary>
    /// Adds the corresponding mouse command to this player, and execute it.
    /// </summary>
    /// <param name="mouseButtonInput">0 is left click and 1 is right click.</param>
    /// <param name="addCommandToQueue">True if you want the command to be executed when the previous has been done, false to immidietally do the command.</param>
    private void AddMouseCommand(int mouseButtonInput, bool addCommandToQueue)
    {
        // If the ray hits nothing, no command is given. Button 2, the middle button, moves the
        // camera to the point that was hit.
        Ray cameraRay = this.player.CameraController.MyCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(cameraRay, out hit))
        {
            switch (mouseButtonInput)
            {
                case 0:
                    if (hit.collider.gameObject != null)
                    {
                        new PrimaryCommand(hit.collider.gameObject, addCommandToQueue).Execute(this.player);
                    }
                    break;
                case 1:
                    // The right click passes both the object hit and the exact world point.
                    new SecondaryCommand(hit.collider.gameObject, hit.point, addCommandToQueue).Execute(this.player);
                    break;
                case 2:
                    new MoveCameraCommand(hit.point).Execute(this.player);
                    break;
            }
        }
    }


    /// <summary>
    /// Add the corresponding key command to this player, and execute it.
    /// </summary>
    /// <param name="commandType">The type of key command that you want to execute.</param>
    private void AddKeyCommand(KeyCommandType commandType)
    {
        // Each key type builds a new command and runs it at once. A type not listed here does
        // nothing.
        switch (commandType)
        {
            case KeyCommandType.SHOW_MINIMAP:
                new ShowMinimapCommand().Execute(this.player);
                break;
            case KeyCommandType.PAUSE:
                new PauseCommand().Execute(this.player);
                break;
            case KeyCommandType.CLEAR_ALL_UNIT_COMMANDS:
                new ClearAllUnitCommands().Execute(this.player);
                break;
            case KeyCommandType.EXIT:
                new ExitCommand().Execute(this.player);
                break;
            case KeyCommandType.QUICK_SELECT_CITYSHIP:
                new QuickSelectCommand(QuickSelectType.CITYSHIP).Execute(this.player);
                break;
            case KeyCommandType.QUICK_SELECT_BETWEEN_ALL_UNITS:
                new QuickSelectCommand(QuickSelectType.ALL_UNITS).Execute(this.player);
                break;
            case KeyCommandType.QUICK_SELECT_IDLE_WORKER:
                new QuickSelectCommand(QuickSelectType.IDLE_WORKER).Execute(this.player);
                break;
        }
    }

    private void OnGUI()
    {
        if (this.boxSelecting)
        {
            // The box is drawn in the player's colour from the drag start to the current mouse
            // position.
            this.selectionBox.Draw(this.player.Info.PlayerColor, Input.mousePosition, 1.0f);
        }
    }
}
