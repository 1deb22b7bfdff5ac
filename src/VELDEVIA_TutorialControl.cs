/*
 * Runs the tutorial as a numbered step machine. StepTutorial changes tutorial_progress, and every
 * frame Update reapplies the whole scene for the current step: panels, button states, tutorial
 * panel position, projectile and drone placement, and the text. Step 0 returns to the title. Steps
 * 1 to 5 are pages. Any other value ends the tutorial. Master volume is lowered while the tutorial
 * runs and restored on either exit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_TutorialControl")]
public class VELDEVIA_TutorialControl : MonoBehaviour {

	/// <summary>
	/// Current step: 0 means back to the title, 1 to 5 are pages, and anything else means finished.
	/// </summary>
	private int tutorial_progress = 0;

	public Button backButton;
	public Button nextButton;

	public Text tutorial_text;
	public GameObject tutorialPanel;
	public GameObject movingPanel;
	public GameObject firingPanel;
	public GameObject gameOverPanel;
	public GameObject upgradesPanel;

	public Scrollbar scroller;

	public GameObject fireButtonLabel;


	public GameObject drone;
	public GameObject projectileParent;
	public GameObject projectile;
	private VELDEVIA_Projectile proj;

	/// <summary>
	/// Master volume saved at Start, written back before either scene change so the 0.1 tutorial
	/// level does not carry over.
	/// </summary>
	private float volume = 1;

	// Use this for initialization
	protected void Start () {
		volume = DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel;
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = 0.1f;

		tutorial_progress = 0;
		// Moves progress from 0 to 1 before the first Update; left at 0, the first frame would
		// load the title scene.
		StepTutorial(1);

		firingPanel.SetActive(true);
		scroller.value = 0.4f;


		movingPanel.SetActive(false);
		firingPanel.SetActive(false);
		gameOverPanel.SetActive(false);
		upgradesPanel.SetActive(false);

		fireButtonLabel.SetActive(false);

		proj = projectile.GetComponent<VELDEVIA_Projectile>();

		// A fixed seed makes the random sequence repeat on every tutorial run.
		UnityEngine.Random.seed = 0;
	}
	
	// Update is called once per frame
	protected void Update () {
		// Because this runs every frame, each step holds its pose: velocities are zeroed again
		// every frame, so the projectile stays at the placed spot instead of falling or drifting.
		switch(tutorial_progress) {
		case 0: // Back to Title
			DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = volume;
			// Step 0 is reached by stepping back from page 1 (1 - 1 = 0); the load is requested
			// every frame until the scene changes.
			Application.LoadLevel("TitleScene");
			break;
		case 1:
			firingPanel.SetActive(true);
			scroller.value = 0.6111f;
			
			movingPanel.SetActive(false);
			firingPanel.SetActive(false);
			gameOverPanel.SetActive(false);
			upgradesPanel.SetActive(false);

			fireButtonLabel.SetActive(false);

			backButton.interactable = true;
			nextButton.interactable = true;

			tutorialPanel.transform.localPosition = new Vector3(300, 50, 0);

			// Pages 1 and 2 reparent the projectile to projectileParent at its local origin, so
			// stepping back from page 3 (where it was detached) puts it back in the launcher.
			projectile.transform.parent = projectileParent.transform;
			projectile.transform.localPosition = Vector3.zero;
			projectile.transform.localRotation = Quaternion.identity;

			projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
			projectile.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			
			drone.transform.position = new Vector3(60, 20, 0);
			drone.transform.rotation = Quaternion.Euler(new Vector3(15, 270, 0));
			
			// Pages 1 and 2 show the unfired model, and pages 3 to 5 show the fired one.
			proj.defaultProj.SetActive(true);
			proj.postFiredProj.SetActive(false);
			
			tutorial_text.text = "Welcome to Space Goober Launcher!!\n\nThe goal of this game is for you, the player, to launch your Goober as far as possible, avoiding bad obstacles and utilising good obstacles.\n\nThis tutorial will step you through the basics of the game, including controls, obstacles, and the upgrade system.\n\nPush the 'Next' button below to step through the tutorial.";

			break;
		case 2:
			firingPanel.SetActive(true);
			scroller.value = 0.6111f;
			
			movingPanel.SetActive(false);
			firingPanel.SetActive(true);
			gameOverPanel.SetActive(false);
			upgradesPanel.SetActive(false);

			fireButtonLabel.SetActive(true);

			backButton.interactable = true;
			nextButton.interactable = true;
			
			tutorialPanel.transform.localPosition = new Vector3(300, 50, 0);
			
			projectile.transform.parent = projectileParent.transform;
			projectile.transform.localPosition = Vector3.zero;
			projectile.transform.localRotation = Quaternion.identity;
			
			projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
			projectile.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

			drone.transform.position = new Vector3(60, 20, 0);
			drone.transform.rotation = Quaternion.Euler(new Vector3(15, 270, 0));

			proj.defaultProj.SetActive(true);
			proj.postFiredProj.SetActive(false);
			
			tutorial_text.text = "The controls for this game are fairly simple.\n\nTo the left are a pair of sliders. These control the angle in which the cannon will fire, and the power of the shot.\n\nAngle is controlled simply by moving the slider to the desired position.\n\nPower requires tapping the Fire button 3 times. For maximum power the button must be pressed while the slider is within the bounds of the red 'sweet spot'";

			break;
		case 3:
			firingPanel.SetActive(true);
			scroller.value = 0.6111f;
			
			movingPanel.SetActive(true);
			firingPanel.SetActive(false);
			gameOverPanel.SetActive(false);
			upgradesPanel.SetActive(false);
			
			fireButtonLabel.SetActive(false);

			backButton.interactable = true;
			nextButton.interactable = true;

			// Only page 3 puts the tutorial panel at x -300; every other page uses +300.
			tutorialPanel.transform.localPosition = new Vector3(-300, 50, 0);

			
			// Pages 3 to 5 detach the projectile and place it at fixed world positions to stage
			// the fired view.
			projectile.transform.parent = null;
			projectile.transform.position = new Vector3(0, 40, 156);

			projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
			// Angular velocity is set again every frame, so the projectile spins about x in place
			// while its linear velocity stays zero.
			projectile.GetComponent<Rigidbody>().angularVelocity = new Vector3(10, 0, 0);
			
			drone.transform.position = new Vector3(48, 20, 98);
			drone.transform.rotation = Quaternion.Euler(new Vector3(0, 320, 0));
			
			proj.defaultProj.SetActive(false);
			proj.postFiredProj.SetActive(true);

			tutorial_text.text = "This is the UI shown having fired the Goober.\n\nAt the bottom of the screen is a slider used to control the viewing angle of the main camera.\n\nAt the right of the screen is your laser's heat indicator. The laser is used to destroy offending asteroids. Don't let it get too hot.";
			
			break;
		case 4:
			movingPanel.SetActive(false);
			firingPanel.SetActive(false);
			gameOverPanel.SetActive(true);
			upgradesPanel.SetActive(false);
			
			fireButtonLabel.SetActive(false);

			backButton.interactable = true;
			nextButton.interactable = true;

			tutorialPanel.transform.localPosition = new Vector3(300, 50, 0);

			
			projectile.transform.parent = null;
			projectile.transform.position = new Vector3(0, 16, 356);
			
			projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
			projectile.GetComponent<Rigidbody>().angularVelocity = new Vector3(10, 0, 0);
			
			drone.transform.position = new Vector3(16, 16, 336);
			drone.transform.rotation = Quaternion.Euler(new Vector3(0, 320, 0));
			
			proj.defaultProj.SetActive(false);
			proj.postFiredProj.SetActive(true);

			tutorial_text.text = "The launch ends when either the Goober runs out of bounce or encounters a Black Hole, as shown here.\n\nEach run earns you some Credits that you can put towards upgrading your laser and evolving your Goober.\nThese Credits are earnt based on distance and asteroids destroyed.";
			
			break;
		case 5:
			movingPanel.SetActive(false);
			firingPanel.SetActive(false);
			gameOverPanel.SetActive(false);
			upgradesPanel.SetActive(true);
			
			fireButtonLabel.SetActive(false);

			backButton.interactable = true;
			nextButton.interactable = true;

			tutorialPanel.transform.localPosition = new Vector3(300, 50, 0);

			
			projectile.transform.parent = null;
			projectile.transform.position = new Vector3(0, 16, 356);
			
			projectile.GetComponent<Rigidbody>().velocity = Vector3.zero;
			projectile.GetComponent<Rigidbody>().angularVelocity = new Vector3(10, 0, 0);
			
			drone.transform.position = new Vector3(16, 16, 336);
			drone.transform.rotation = Quaternion.Euler(new Vector3(0, 320, 0));
			
			proj.defaultProj.SetActive(false);
			proj.postFiredProj.SetActive(true);

			tutorial_text.text = "This is the Upgrade Lab, accessed through the button at the top right of the screen pre- and post-launch.\n\nEach upgrade will cost credits and take a variable amount of time.\n\n\nPush 'Next' again to start playing!";
			
			break;
		// Reached by stepping past page 5 (5 + 1 = 6). Setting the tutorial key to 1 makes the
		// title's Play load the main level from then on.
		default:
			DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = volume;
			Application.LoadLevel("MainLevel");
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 1);
			break;
		}
	}

	/// <summary>
	/// Adds prog to the step, so +1 advances and -1 goes back; the click is played at the main
	/// camera's position.
	/// </summary>
	public void StepTutorial(int prog) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);
		tutorial_progress += prog;
	}
}
