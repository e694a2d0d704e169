using System;
using UnityEngine;

/// <summary>
/// The screen rectangle dragged from StartPositon to the pointer.
/// </summary>
public class SelectionBox
{
    public Vector3 StartPositon { get; set; }

    /// <summary>
    /// Strictly inside, so the zero-size box of a plain click contains nothing.
    /// </summary>
    public bool IsWithinSelectionBounds(Camera camera, Unit unit, Vector3 mousePosition)
    {
        Vector3 point = camera.WorldToScreenPoint(unit.transform.position);
        return point.z > 0f
            && point.x > Math.Min(this.StartPositon.x, mousePosition.x) && point.x < Math.Max(this.StartPositon.x, mousePosition.x)
            && point.y > Math.Min(this.StartPositon.y, mousePosition.y) && point.y < Math.Max(this.StartPositon.y, mousePosition.y);
    }

    /// <summary>
    /// Draws the border; GUI y runs down from the top of the screen.
    /// </summary>
    public void Draw(Color color, Vector3 mousePosition, float thickness)
    {
        float left = Math.Min(this.StartPositon.x, mousePosition.x);
        float top = Screen.height - Math.Max(this.StartPositon.y, mousePosition.y);
        float width = Math.Abs(this.StartPositon.x - mousePosition.x);
        float height = Math.Abs(this.StartPositon.y - mousePosition.y);
        Color oldColor = GUI.color;
        GUI.color = color;
        GUI.DrawTexture(new Rect(left, top, width, thickness), Texture2D.whiteTexture);
        GUI.DrawTexture(new Rect(left, top + height - thickness, width, thickness), Texture2D.whiteTexture);
        GUI.DrawTexture(new Rect(left, top, thickness, height), Texture2D.whiteTexture);
        GUI.DrawTexture(new Rect(left + width - thickness, top, thickness, height), Texture2D.whiteTexture);
        GUI.color = oldColor;
    }
}
