/*
 * Shows a message in green or red at full opacity and fades its alpha to zero over FadeTime
 * seconds. Start makes the text fully transparent. Each message sets FadeTime to 2 and restarts
 * the timer.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_UIFader")]
public class VELDEVIA_UIFader : MonoBehaviour {

	public Text display;

	public float FadeTime = 1;
	
	float timer;

	// Use this for initialization
	void Start () {
		display.color = Vector4.zero;
	}
	
	// Update is called once per frame
	void Update () {
		Color col = display.color;
		// The timer counts down to 0 and stays there, so the text remains hidden between messages.
		timer = Mathf.Clamp(timer - Time.deltaTime, 0, FadeTime);
		// Alpha equals timer divided by FadeTime: one second after a message, 1/2 gives 0.5.
		display.color = new Vector4(col.r, col.g, col.b, timer / FadeTime);
	}

	void SetDisplay(string text) {
		display.text = text;
	}

	public void PositiveMessage(string message) {
		SetDisplay(message);
		display.color = new Vector4(0, 1, 0, 1);
		FadeTime = 2;
		timer = FadeTime;
	}

	public void NegativeMessage(string message) {
		SetDisplay(message);
		display.color = new Vector4(1, 0, 0, 1);
		FadeTime = 2;
		timer = FadeTime;
	}
}
