/*
 * Checks SuccessAuth every frame and shows the leaderboard button only while Game Center sign-in
 * has succeeded.
 */
using UnityEngine;

[AddComponentMenu("Space Goober Launcher/VELDEVIA_GameOverPanel")]
public class VELDEVIA_GameOverPanel : MonoBehaviour
{
	public GameObject leaderboardButton;
	
	protected void Update()
	{
		if (VELDEVIA_GameCenterManager.SuccessAuth) {
			leaderboardButton.SetActive(true);
		} else {
			leaderboardButton.SetActive(false);
		}
	}
}
