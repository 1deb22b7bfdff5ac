/*
 * For the drone laser and the goober evolution, shows either an unlock panel or an upgrade panel,
 * depending on whether the saved flag is 1. The unlock methods get the cost as a parameter, and
 * they store the flag and swap the panels only when VELDEVIA_PlayerManager.PayCredits returns
 * true.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_UpgradeLab")]
public class VELDEVIA_UpgradeLab : MonoBehaviour {

	public GameObject DL_UnlockPanel;
	public GameObject DL_UpgradePanel;
	
	public GameObject GE_UnlockPanel;
	public GameObject GE_UpgradePanel;

	// Use this for initialization
	protected void Start () {
		// Any value other than 1, including 0 for a missing key, counts as locked.
		if (PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.DroneLaserKey) == 1) {
			DL_UnlockPanel.SetActive(false);
			DL_UpgradePanel.SetActive(true);
		} else {
			DL_UnlockPanel.SetActive(true);
			DL_UpgradePanel.SetActive(false);
		}

		if (PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.GooberEvoKey) == 1) {
			GE_UnlockPanel.SetActive(false);
			GE_UpgradePanel.SetActive(true);
		} else {
			GE_UnlockPanel.SetActive(true);
			GE_UpgradePanel.SetActive(false);
		}
	}

	public void UnlockLaser(int cost) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);
		
		// If the payment fails, the flag and the panels are left as they were.
		if (VELDEVIA_PlayerManager.PayCredits(cost)) {
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaserKey, 1);
			DL_UnlockPanel.SetActive(false);
			DL_UpgradePanel.SetActive(true);
		}
	}

	public void UnlockGoober(int cost) {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtTransformAndForget("UI Click", Camera.main.transform);

		if (VELDEVIA_PlayerManager.PayCredits(cost)) {
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.GooberEvoKey, 1);
			GE_UnlockPanel.SetActive(false);
			GE_UpgradePanel.SetActive(true);
		}
	}
}
