/*
 * Every frame, rewrites the text with the saved credit balance, which reads 0 when none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_StatsDisplay")]
public class VELDEVIA_StatsDisplay : MonoBehaviour {

	public Text display;

	private void Update() {
		display.text = string.Format("Balance: {0} CR", PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
	}
}
