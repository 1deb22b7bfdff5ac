/*
 * Static helpers for the credit balance kept in PlayerPrefs.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_PlayerManager")]
public class VELDEVIA_PlayerManager : MonoBehaviour
{	
	public static bool PayCredits(int cr)
	{
		int balance = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey);
		Debug.Log(string.Format("Paying {0} from {1}", cr, balance));
		// A payment that would go below zero is refused and leaves the balance unchanged; balance
		// 100 with cr 150 returns false.
		if (balance - cr >= 0) {
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, balance - cr);
			return true;
		}
		return false;
	}
	
	public static void EarnCredits(int credits)
	{
		// Runs in the tutorial earn nothing.
		if (Application.loadedLevelName.Equals("TutorialLevel")) {
			return;
		}
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey) + credits);
	}
}
