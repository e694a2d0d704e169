/*
 * Menu chapter tile. Hovering sets the menu's SelectedLevel to this chapter's number and shows its
 * info text, and leaving hides it again; both are ignored once the menu has started, which freezes
 * the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chapter : MonoBehaviour
{
    private Menu menu;
    [SerializeField]
    private int chapterNumber;
    [SerializeField]
    private string chapterInfo;

    private Animator animator;
    [SerializeField]
    private Text infoText;

    private void Start()
    {
        menu = FindObjectOfType<Menu>();
        this.animator = this.GetComponent<Animator>();
    }

    private void OnMouseDown()
    {
        animator.SetTrigger("Play");
    }

    private void OnMouseOver()
    {
        if(this.menu.Started)
        {
            return;
        }
        // The last chapter hovered, not clicked, is the level StartGame later loads.
        menu.SelectedLevel = this.chapterNumber;
        this.animator.SetBool("showInfo", true);
        this.infoText.text = "Chapter " + this.chapterNumber + " - " + this.chapterInfo;
    }

    private void OnMouseExit()
    {
        if (this.menu.Started)
        {
            return;
        }
        this.animator.SetBool("showInfo", false);
        this.infoText.text = string.Empty;
    }
}
