using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Example script showing how it can be used to change the label's text when using a Unity UI slider.
/// </summary>
[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
    public void UpdateLabel (float value)
    {
        Text lbl = GetComponent<Text>();

        // Shows a 0..1 slider value as a percentage, so 0.456 reads "46%".
        if (lbl != null) lbl.text = Mathf.RoundToInt(value * 100f) + "%";
    }
}
