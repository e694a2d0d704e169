/*
 * Main menu state. Play marks the menu as started, which stops chapter hovering from changing
 * SelectedLevel, and fires the "Play" trigger. StartGame reads SelectedLevel, and Exit quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

    public bool Started { get; set; }
    private Animator animator;

    public int SelectedLevel { get; set; }

    private void Start()
    {
        Cursor.visible = true;
        this.animator = this.GetComponent<Animator>();
    }
    /// <summary>
    /// Exits the program when called.
    /// </summary>
    public void Exit()
    {
        Application.Quit();
    }

    public void Play()
    {
        this.Started = true;
        this.animator.SetTrigger("Play");
    }

}
