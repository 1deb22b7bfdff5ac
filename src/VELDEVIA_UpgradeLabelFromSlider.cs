/*
 * Shows the saved level of one upgrade, chosen by u_type, as a label out of 3 and as the slider's
 * value. Start maps the type to its preference key. Update reads that key every frame, together
 * with the key formed by appending _upgrading.
 */
using UnityEngine;
using UnityEngine.UI;

public class VELDEVIA_UpgradeLabelFromSlider : MonoBehaviour {

	public UpgradeType u_type;
	public Slider slider;
	public Text label;

	private string key_prefix = string.Empty;

	// Use this for initialization
	protected void Start () {
		switch(u_type) {
		case UpgradeType.DroneLaser_Energy:
			key_prefix = VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey;
			break;
		case UpgradeType.DroneLaser_CoolDown:
			key_prefix = VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey;
			break;
		case UpgradeType.SpaceGoober_Bounce:
			key_prefix = VELDEVIA_PrefsKeyManager.Goober_BounceKey;
			break;
		case UpgradeType.SpaceGoober_Friction:
			key_prefix = VELDEVIA_PrefsKeyManager.Goober_FrictionKey;
			break;
		}
	}
	
	// Update is called once per frame
	protected void Update () {
		// While the upgrading flag is 1, the display counts the level in progress, so a stored
		// level of 1 shows as 2/3 and the slider as 2.
		if (PlayerPrefs.GetInt(key_prefix + "_upgrading") == 1) {
			label.text = string.Format("Level: {0:0}/3", PlayerPrefs.GetInt(key_prefix) + 1);
			slider.value = PlayerPrefs.GetInt(key_prefix) + 1;
		} else {
			label.text = string.Format("Level: {0:0}/3", PlayerPrefs.GetInt(key_prefix));
			slider.value = PlayerPrefs.GetInt(key_prefix);
		}
	}
}
