// Stand-ins for the paid plug-ins the scripts call: Master Audio (prints each sound it is asked to
// play), Arc Reactor's laser launcher (a raycast that tells what it hits), IOS Native's Game Center
// manager and result types (signs the local player in and prints the boards it shows), and a share
// sheet that prints what it is handed.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio {
	public static class MasterAudio {
		public static float MasterVolumeLevel = 1f;

		public static void PlaySound3DAndForget(string sound) {
			Console.WriteLine("Sound: " + sound);
		}

		public static void PlaySound3DAtTransformAndForget(string sound, Transform at) {
			PlaySound3DAndForget(sound);
		}
	}
}

namespace UnionAssets.FLE {
	public class CEvent {
	}
}

public class ArcReactorHitInfo {
}

public class ArcReactor_Launcher : MonoBehaviour {
	public float Distance = 100f;

	/// <summary>
	/// Casts along this object's forward for Distance and tells what it hits.
	/// </summary>
	public void LaunchRay() {
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, Distance)) {
			hit.collider.gameObject.SendMessage("ArcReactorHit", new ArcReactorHitInfo());
		}
	}
}

public class ISN_Result {
	public bool IsSucceeded;
}

public class ISN_PlayerScoreLoadedResult : ISN_Result {
}

public static class GameCenterManager {
	public static event Action<ISN_Result> OnAuthFinished;

	/// <summary>
	/// Signs the local player in.
	/// </summary>
	public static void init() {
		Console.WriteLine("Game Center: local player signed in");
		if (OnAuthFinished != null) {
			OnAuthFinished(new ISN_Result { IsSucceeded = true });
		}
	}

	public static void ShowLeaderboard(string id) {
		Console.WriteLine("Leaderboard: " + id);
	}

	public static void ShowLeaderboards() {
		Console.WriteLine("Leaderboards: all");
	}
}

/// <summary>
/// The device's share sheet.
/// </summary>
public static class ShareSheet {
	public static void Post(string network, string text, Texture2D image) {
		Console.WriteLine(string.Format("Share to {0}: {1} [screenshot {2}x{3}]", network, text, image.width, image.height));
	}
}
