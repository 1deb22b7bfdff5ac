/*
 * When text is set, scales this object to full size, then each frame moves its scale toward zero
 * by a deltaTime × ShrinkTime fraction of what remains, so it never quite reaches zero. It starts
 * at zero scale.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_UIShrinker")]
public class VELDEVIA_UIShrinker : MonoBehaviour {

	public Text display;
	
	public float ShrinkTime = 1;

	// Use this for initialization
	void Start () {
		transform.localScale = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.localScale = Vector3.Lerp(gameObject.transform.localScale, Vector3.zero, Time.deltaTime * ShrinkTime);
	}

	public void SetDisplay(string text) {
		display.text = text;
		gameObject.transform.localScale = Vector3.one;
		ShrinkTime = 1;
	}

	

}
