using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A unit's health as the fill of the Image on this object; shown or hidden.
/// </summary>
public class HealthBar : MonoBehaviour
{
    /// <summary>
    /// Fills the bar to the fraction, from 0 (empty) to 1 (full).
    /// </summary>
    public void SetFraction(float fraction)
    {
        this.GetComponent<Image>().fillAmount = fraction;
    }

    public void Show(bool show)
    {
        this.GetComponent<Image>().enabled = show;
    }
}
