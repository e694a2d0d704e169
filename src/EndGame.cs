/*
 * Animator state behaviour that loads scene index 0 as soon as its state is entered.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndGame : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        SceneManager.LoadScene(0);
    }
}
