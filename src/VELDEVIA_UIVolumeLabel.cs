/*
 * Shows a slider's value as a whole-number percentage, so 0.456 reads as 46%.
 */
using UnityEngine;
using UnityEngine.UI;

public class VELDEVIA_UIVolumeLabel : MonoBehaviour {

	public Text label;

	// Use this for initialization
	protected void Start () {
	
	}
	

	public void SetLabelFromSlider(Slider slider) {
		label.text = string.Format("{0:0}%", slider.value * 100);
	}
}
