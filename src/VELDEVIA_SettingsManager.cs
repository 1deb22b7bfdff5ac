/*
 * Drives the settings screen. The tutorial toggle and the volume slider mirror the saved tutorial
 * flag and the audio master volume. The reset button swaps to a confirmation canvas and disables
 * the back and reset buttons. ResetData undoes that swap and wipes saved data only when passed
 * true. The static Reset clears every preference and writes starting values for the balance,
 * asteroid value, tutorial flag, unlocks, and each upgrade's level, in-progress flag and
 * timestamps.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_SettingsManager")]
public class VELDEVIA_SettingsManager : MonoBehaviour {

	public Toggle tutorialToggle;
	public Slider volumeSlider;

	public Button backButton;
	public Button resetButton;

	public GameObject settingsCanvas;
	public GameObject confirmationCanvas;

	protected void Start() {
		settingsCanvas.SetActive(true);
		confirmationCanvas.SetActive(false);

		// A stored tutorial value of 0 shows the toggle as on; SetTutorialToggle writes the
		// inverse, so on is saved as 0 and off as 1.
		tutorialToggle.isOn = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey) == 0;

		volumeSlider.value = DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel;
	}

	public void SetVolume(Slider slider) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = slider.value;
	}

	public void SetTutorialToggle(Toggle tg) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, tg.isOn ? 0 : 1);
	}

	public void GetConfirmation() {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");
		// Both buttons stay disabled until ResetData runs, so no other action can start while the
		// confirmation is open.
		backButton.interactable = false;
		resetButton.interactable = false;

		settingsCanvas.SetActive(false);
		confirmationCanvas.SetActive(true);
	}

	public void ResetData(bool reset) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAndForget("UI Click");
		if (reset) {
			Reset();
			// Reset writes the tutorial key as 0, so this sets the toggle back to on.
			tutorialToggle.isOn = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey) == 0;
		}

		backButton.interactable = true;
		resetButton.interactable = true;

		settingsCanvas.SetActive(true);
		confirmationCanvas.SetActive(false);
	}

	/// <summary>
	/// Static, so it can run without an instance. After DeleteAll, any key not written below reads
	/// as its default.
	/// </summary>
	public static void Reset() {
		PlayerPrefs.DeleteAll();

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.AsteroidValue, 10);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 100);

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 0);

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaserKey, 0);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.GooberEvoKey, 0);

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey, 0);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_Upgrading_Key, 0);
		// Start and end times are both the current UTC time, written with DateTime.ToString in the
		// current culture's format.
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_StartTime_Key, DateTime.UtcNow.ToString());
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_EndTime_Key, DateTime.UtcNow.ToString());

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey, 0);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDown_Upgrading_Key, 0);
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDown_StartTime_Key, DateTime.UtcNow.ToString());
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDown_EndTime_Key, DateTime.UtcNow.ToString());

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey, 0);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_Bounce_Upgrading_Key, 0);
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.Goober_Bounce_StartTime_Key, DateTime.UtcNow.ToString());
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.Goober_Bounce_EndTime_Key, DateTime.UtcNow.ToString());

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_FrictionKey, 0);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_Friction_Upgrading_Key, 0);
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.Goober_Friction_StartTime_Key, DateTime.UtcNow.ToString());
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.Goober_Friction_EndTime_Key, DateTime.UtcNow.ToString());
	}
}
