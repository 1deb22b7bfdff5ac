/*
 * Keeps one Game Center session across scenes: the static IsInited guard makes the OnAuthFinished
 * subscription and the init call happen once, and the sign-in result lands in the static
 * SuccessAuth that UI code reads.
 */
using UnityEngine;

using UnionAssets.FLE;

public class VELDEVIA_GameCenterManager : MonoBehaviour
{
	public static bool SuccessAuth = false;
	private string leaderboardId = "leader.space.goober";
	
	public static bool IsInited = false;
	
	protected void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
		
		if (!IsInited) {
			GameCenterManager.OnAuthFinished += OnAuthFinished;
			GameCenterManager.init();
			IsInited = true;
		}
	}
	
	private void OnLeaderBoardScoreLoaded(CEvent e)
	{
	}
	
	private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult result)
	{
	}
	
	private void OnScoreSubmited(ISN_Result result) {
	}
	
	private void OnAuthFinished(ISN_Result res) 
	{
		SuccessAuth = res.IsSucceeded;
	}
}
