/*
 * Sets the color of this object's Renderer material, or of its Light when there is no Renderer,
 * from UI callbacks. The three slider setters each change one channel through OnValueChanged,
 * which reads the current color, replaces that channel and writes it back. A pointer click
 * replaces the color with a random opaque one.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Example of a custom script that changes color of the renderer, based on events from UI.
/// </summary>

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
	void OnEnable ()
    {
        // Empty as code can be enabled/disabled
    }

	public void SetRed (float value) { OnValueChanged(value, 0); }

	public void SetGreen (float value) { OnValueChanged(value, 1); }

	public void SetBlue (float value) { OnValueChanged(value, 2); }

	public void OnValueChanged (float value, int channel)
	{
		// The color stays white when neither component exists, and in that case nothing is written
		// back.
		Color color = Color.white;

		if (GetComponent<Renderer>() != null)
        {
		    color = GetComponent<Renderer>().material.color;
        }
		else if (GetComponent<Light>() != null)
        {
		    color = GetComponent<Light>().color;
        }

		// The channel indexes Color as 0 red, 1 green, 2 blue and 3 alpha.
		color[channel] = value;

		if (GetComponent<Renderer>() != null)
		{
		    GetComponent<Renderer>().material.color = color;
		}
		else if (GetComponent<Light>() != null)
		{
            GetComponent<Light>().color = color;
		}
	}

    public void OnPointerClick(PointerEventData data)
    {
        // Randomize on click
        if (GetComponent<Renderer>() != null)
        {
            GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1.0f);
        }
        else if (GetComponent<Light>() != null)
        {
            GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1.0f);
        }
    }
}
