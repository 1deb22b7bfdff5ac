/*
 * Shows the drone laser's heat on a slider and tints every listed image from green at 0 to red at
 * 1, or plain red while overheated.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_CooldownSlider")]
public class VELDEVIA_CooldownSlider : MonoBehaviour
{
	public Slider cdSlider;
	public Image[] images = new Image[2];
	
	protected void Awake()
	{
	}
	
	public void SetColour(float value, bool overheated = false)
	{
		cdSlider.value = value;
		
		float r, g, b;
		if (overheated) {
			r = 1; g = 0; b = 0;
		} else {
			// A value of 0.25 gives colour (0.25, 0.75, 0).
			r = value; g = (1 - value); b = 0;
		}
		foreach (Image i in images) {
			i.color = new Color(r, g, b);
		}
	}
}
