/*
 * Controls the cursor's secondary-command indicator. An Animator bool shows or hides it, and a
 * child Image shows the chosen sprite. Both are fetched in Start, which must run before either
 * method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCursor : MonoBehaviour {
    private Animator animator;
    private Image secondaryCommandImage;

    private void Start() {
        animator = this.GetComponent<Animator>();
        // index 1 means image for child component (secondary command), index 0 is animation
        secondaryCommandImage = this.GetComponentsInChildren<Image>()[1];
    }

    public void ChangeSecondaryCommandIndicator(Sprite secondaryCommandSprite) {
        secondaryCommandImage.sprite = secondaryCommandSprite;
    }

    public void ShowSecondaryCommandIndicator(bool show) {
        animator.SetBool("secondaryCommand", show);
    }
}
