/*
 * Root component of a player. Start builds the model objects, then adds components according to
 * the player type. A human player gets a controller, the child UI and cursor, visual effects, a
 * child camera, audio and two observers, and is then sent its starting resource and population
 * events. A computer player only gets an AI controller with fixed limits.
 */
using System.Collections.Generic;
using UnityEngine;

public class Player : Subject {
    [SerializeField] private int _id;
    [SerializeField] private string _name;
    [SerializeField] private Color _color;
    [SerializeField] private PlayerType _type;

    // Models
    public PlayerInfo Info {
        get;
        set;
    }
    public PlayerResources AllResources {
        get;
        set;
    }
    public PlayerPopulation Population {
        get;
        set;
    }
    public PlayerUnitManager Units {
        get;
        set;
    }

    // Controller
    public PlayerControl Control {
        get;
        set;
    }

    // Views
    public PlayerVisualEffects Visuals {
        get;
        set;
    }

    public PlayerCameraController CameraController {
        get;
        set;
    }

    public PlayerUI UserInterface {
        get;
        set;
    }

    public PlayerAudio Sounds {
        get;
        set;
    }

    private void Start() {
        observers = new List<Observer>();
        // The name comes from the GameObject's name, and the score starts at 0.
        Info = new PlayerInfo(_id, this.name, 0, _color, _type);
        AllResources = new PlayerResources();
        Population = new PlayerPopulation();
        Units = this.gameObject.AddComponent<PlayerUnitManager>();
        switch(Info.Type) {
            case PlayerType.HUMAN:
                Control = this.gameObject.AddComponent<HumanPlayerController>();
                UserInterface = this.GetComponentInChildren<PlayerUI>();
                UserInterface.PlayerCursor = UserInterface.gameObject.GetComponentInChildren<PlayerCursor>();
                Visuals = this.gameObject.AddComponent<PlayerVisualEffects>();
                GameObject cameraObject = new GameObject("PlayerCamera");
                cameraObject.transform.parent = this.transform;
                CameraController = cameraObject.gameObject.AddComponent<PlayerCameraController>();
                Sounds = this.gameObject.AddComponent<PlayerAudio>();
                // initialize default observers
                observers.Add(new PlayerUIObserver());
                observers.Add(new UnitSelectionObserver());
                // set up default user interface numbers
                NotifyObservers(new ResourceChangeEvent(this, 600, ResourceType.METAL));
                NotifyObservers(new ResourceChangeEvent(this, 350, ResourceType.SOLAR_POWER));
                NotifyObservers(new PopulationChangeEvent(this, 0, 25));
                break;
            case PlayerType.COMPUTER:
                // No observers are added in this branch, so this method sets no starting resource
                // or population totals for a computer player.
                Control = this.gameObject.AddComponent<AIPlayerController>();
                ((AIPlayerController)Control).MaxUnitCount = 1;
                ((AIPlayerController)Control).Cooldown = 25f;
                break;
        }
    }
}
