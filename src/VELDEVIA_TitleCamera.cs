/*
 * Runs the title screen. It starts on the center view and shows the leaderboard button only while
 * the game-center login has succeeded. It moves between views by setting three animator booleans.
 * Play chooses the tutorial or the main level from the saved tutorial flag and stores that name
 * under next_level_name before loading the Loading scene.
 */
using UnityEngine;


[AddComponentMenu("Space Goober Launcher/VELDEVIA_TitleCamera")]
public class VELDEVIA_TitleCamera : MonoBehaviour {

	public float TransSpeed = 1;

	private Vector3 targetPos;
	private Vector3 targetRot;

	public Animator anim;

	int rightHash;
	int centerHash;
	int leftHash;

	public GameObject leaderButton;

	protected void Start() {

		ChangeToWindow(0);
	}


	protected void Update() {

		if (VELDEVIA_GameCenterManager.SuccessAuth) {
			leaderButton.SetActive(true);
		} else {
			leaderButton.SetActive(false);
		}
	}

	public void DisplayLeaderboards() {
		if (VELDEVIA_GameCenterManager.SuccessAuth) {
			GameCenterManager.ShowLeaderboards();
		}
	}

	/// <summary>
	/// 0 selects center, 1 right and 2 left, each setting exactly one flag true; any other value
	/// still plays the click but leaves the animator unchanged.
	/// </summary>
	public void ChangeToWindow(int window) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");
		if (window == 0) {
			anim.SetBool("ToRight", false);
			anim.SetBool("ToLeft", false);
			anim.SetBool("ToCenter", true);
		} else if (window == 1) {
			anim.SetBool("ToRight", true);
			anim.SetBool("ToLeft", false);
			anim.SetBool("ToCenter", false);
		} else if (window == 2) {
			anim.SetBool("ToRight", false);
			anim.SetBool("ToLeft", true);
			anim.SetBool("ToCenter", false);
		}
	}

	public void Play() {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");

		// Determine whether we should play the tutorial
		if (PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey) == 0) {
				// A tutorial flag of 0, which is also the value when the key is missing, sends the
				// player to the tutorial.
				PlayerPrefs.SetString("next_level_name", "TutorialLevel");
		} else {
			PlayerPrefs.SetString("next_level_name", "MainLevel");
		}

		Application.LoadLevel("Loading");
	}
}
