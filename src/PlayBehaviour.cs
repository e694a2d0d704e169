/*
 * Animator state behaviour that, on entering its state, calls Play on the scene's Menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayBehaviour : StateMachineBehaviour
{  
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        FindObjectOfType<Menu>().Play();
    }
}
