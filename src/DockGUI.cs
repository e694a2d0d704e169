using UnityEngine;

/// <summary>
/// Shows the dock's creation buttons only while the dock is selected; new units appear at the dock.
/// </summary>
public class DockGUI : MonoBehaviour
{
    private CreatablePart[] parts;

    private void Start()
    {
        this.parts = this.GetComponentsInChildren<CreatablePart>(true);
        foreach (CreatablePart part in this.parts)
        {
            part.BuildingLocation = this.transform;
        }
    }

    private void Update()
    {
        bool selected = this.GetComponentInParent<Player>().Units.IsSelected(this.GetComponent<Unit>());
        foreach (CreatablePart part in this.parts)
        {
            part.gameObject.SetActive(selected);
        }
    }
}
