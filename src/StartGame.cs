/*
 * Animator state behaviour that, on entering its state, loads the scene whose build index is the
 * Menu's SelectedLevel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene(FindObjectOfType<Menu>().SelectedLevel);
    }
}
