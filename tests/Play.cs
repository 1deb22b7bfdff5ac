// Drives the game as the host does: a fresh start with in-memory saved data, typed commands, and
// the printed output kept for assertions.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static StringWriter Output;

	public static void Boot() {
		PlayerPrefs.DeleteAll();
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = 1f;
		Output = new StringWriter();
		Console.SetOut(Output);
		Program.Start();
	}

	public static void Do(params string[] commands) {
		foreach (string c in commands) {
			Program.Command(c);
		}
	}

	public static T Get<T>(string name) {
		return Program.Find(name).GetComponent<T>();
	}

	public static bool Active(string name) {
		return Program.Find(name).activeInHierarchy;
	}

	public static string Text(string name) {
		return Get<UnityEngine.UI.Text>(name).text;
	}

	/// <summary>
	/// Makes the named obstacle its segment's active one, placed anew, as a shuffle would.
	/// </summary>
	public static GameObject Obstacle(string name) {
		GameObject g = Program.Find(name);
		foreach (VELDEVIA_Obstacle o in g.transform.parent.GetComponentsInChildren<VELDEVIA_Obstacle>()) {
			o.gameObject.SetActive(false);
		}
		g.SetActive(true);
		g.GetComponent<VELDEVIA_Obstacle>().Activate();
		return g;
	}

	/// <summary>
	/// Boots, marks the tutorial done and plays through the loading screen into MainLevel.
	/// </summary>
	public static void MainLevel() {
		Boot();
		Do("frames 2");
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 1);
		Do("send VELDEVIA_TitleCamera Play", "frames 10");
	}

	/// <summary>
	/// Locks the meter in three times at the value given, then runs the countdown to the launch.
	/// </summary>
	public static void Launch(string power) {
		for (int i = 0; i < 3; i++) {
			Do("set PowerMeter " + power, "send VELDEVIA_VariablePower LockIn");
		}
		Do("frames 185");
	}
}
