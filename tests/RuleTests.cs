/*
 * Checks the game's rules as the host plays it: each test starts afresh through Play, writes saved
 * values straight into PlayerPrefs, runs typed commands for frames, messages, clicks and meter
 * values, and asserts on UI texts, components, saved values and printed output. The engine state
 * is static, so Play turns off parallel runs.
 */
using System;
using System.Globalization;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests {
	/// <summary>
	/// Unlocks the drone laser and Goober evo through their saved keys, then opens the upgrade
	/// window and runs one frame before anything reads it.
	/// </summary>
	static void OpenLab() {
		Play.MainLevel();
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaserKey, 1);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.GooberEvoKey, 1);
		Play.Do("send VELDEVIA_UpgradeToggleButton ToggleUpgradeWindow", "frames 1");
	}

	/// <summary>
	/// Upgrade start and end stamps are saved as strings and read back here with the invariant
	/// culture.
	/// </summary>
	static DateTime Saved(string key) {
		return DateTime.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// The balance of 10000 covers every level. UpgradeStat is sent twice, yet the balance falls by
	/// one cost only: 9750, then 9250, then 8250. Bounce costs double while energy reads 0, 250 and
	/// 500; level 3 shows Maxed Out with the button off, and the wait grows from a minute to an
	/// hour to a day, within a second.
	/// </summary>
	[Fact]
	public void UpgradeCostDoublesByLevelTheWaitGrowsAndLevelThreeIsMaxedOut() {
		OpenLab();
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 10000);
		string[] energy = { "Upgrade: 0 CR", "Upgrade: 250 CR", "Upgrade: 500 CR", "Maxed Out" };
		int[] cost = { 250, 500, 1000 };
		TimeSpan[] wait = { TimeSpan.FromMinutes(1), TimeSpan.FromHours(1), TimeSpan.FromDays(1) };
		for (int level = 0; level < 4; level++) {
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey, level);
			PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey, level);
			Play.Do("frames 1");
			Assert.Equal(energy[level], Play.Text("EnergyButtonText"));
			Assert.Equal(level < 3 ? "Upgrade: " + cost[level] + " CR" : "Maxed Out", Play.Text("BounceButtonText"));
			Assert.Equal(level < 3, Play.Get<Button>("BounceButton").interactable);
			if (level < 3) {
				int balance = PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey);
				Play.Do("send BounceUpgrade UpgradeStat", "send BounceUpgrade UpgradeStat");
				Assert.Equal(balance - cost[level], PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
				TimeSpan taken = Saved(VELDEVIA_PrefsKeyManager.Goober_Bounce_EndTime_Key) - Saved(VELDEVIA_PrefsKeyManager.Goober_Bounce_StartTime_Key);
				Assert.InRange((taken - wait[level]).TotalSeconds, -1, 1);
				PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_Bounce_Upgrading_Key, 0);
			}
		}
	}

	/// <summary>
	/// Six parts parse to that UTC time, five give the current time and letters throw. Four hours
	/// lie between start and end, and the timer shows what is left in its largest whole unit,
	/// rounded down, so 5400 s reads 1 hour. The slider holds the share elapsed, e.g. 1 −
	/// 5400/14400 = 0.625.
	/// </summary>
	[Fact]
	public void UpgradeTimesReadSixPartsAndTheTimerShowsTheLargestUnitLeft() {
		OpenLab();
		var control = Play.Get<VELDEVIA_UpgradePanelControl>("EnergyUpgrade");
		Assert.Equal(new DateTime(2026, 12, 13, 23, 49, 5, DateTimeKind.Utc), control.DateTimeFromString("12/13/2026 23:49:05"));
		Assert.InRange((DateTime.UtcNow - control.DateTimeFromString("12/13/2026 23:49")).TotalSeconds, -1, 1);
		Assert.Throws<FormatException>(() => control.DateTimeFromString("a/b/c d:e:f"));

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_Upgrading_Key, 1);
		foreach (var t in new[] { Tuple.Create(5400, "1 hour"), Tuple.Create(7300, "2 hours"), Tuple.Create(930, "15 minutes"), Tuple.Create(90, "1 minute") }) {
			DateTime now = DateTime.UtcNow;
			PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_StartTime_Key, now.AddSeconds(t.Item1 - 3600 * 4).ToString());
			PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_EndTime_Key, now.AddSeconds(t.Item1).ToString());
			Play.Do("frames 1");
			Assert.Equal(t.Item2, Play.Text("EnergyTimerText"));
			Assert.InRange(Play.Get<Slider>("EnergyTimer").value - (1f - t.Item1 / (3600f * 4)), -0.001f, 0.001f);
		}
	}

	/// <summary>
	/// Two shots clamp heat at 1, and one frame of cooling at 0.2 × 0.75 per second leaves about
	/// 0.9975. The overheat sound plays, the fill turns red, and the third shot destroys nothing.
	/// </summary>
	[Fact]
	public void LaserHeatClampsOverheatBlocksShotsAndCoolsWithThePenalty() {
		Play.MainLevel();
		Play.Obstacle("FireAsteroid1");
		Play.Obstacle("IceAsteroid2");
		GameObject third = Play.Obstacle("FireAsteroid3");
		var laser = Play.Get<VELDEVIA_DroneLaser>("Drone");
		Play.Do("click FireAsteroid1", "frames 1", "click IceAsteroid2", "frames 1");
		Assert.Equal(1f - 0.2f * 0.75f / 60, laser.Heat, 4);
		Assert.Contains("Sound: Drone_Overheat", Play.Output.ToString());
		Assert.Equal(new Color(1, 0, 0), Play.Get<Image>("HeatFill").color);

		Play.Do("click FireAsteroid3", "frames 1");
		Assert.Equal(2, laser.DestroyedTargets);
		Assert.True(third.GetComponent<Renderer>().enabled);

		// Cooling at 0.15 per second over 62 frames (1 + 1 + 60) leaves about 0.845; after 400
		// more frames the laser fires again.
		Play.Do("frames 60");
		Assert.Equal(1f - 0.15f * 62 / 60, laser.Heat, 3);
		Play.Do("frames 400", "click FireAsteroid3", "frames 1");
		Assert.Equal(3, laser.DestroyedTargets);
		Assert.False(third.GetComponent<Renderer>().enabled);
	}

	/// <summary>
	/// The three lock-ins give a power of about 0.94, so strength is 500 + 0.94 × 4500 ≈ 4730; the
	/// balance keeps its starting 100.
	/// </summary>
	[Fact]
	public void SweetSpotShrinksWithEachLockIn() {
		Play.MainLevel();
		foreach (string at in new[] { "0.66", "0.59", "0.55" }) {
			Play.Do("set PowerMeter " + at, "send VELDEVIA_VariablePower LockIn");
		}
		float power = 2f / 3f + (1f / 3f) * (1f - 0.18f);
		Assert.Equal(500f + power * 4500f, Play.Get<VELDEVIA_LauncherControl>("Launcher").strength, 0);
		Assert.Equal(0.9375f, Play.Get<VELDEVIA_VariablePower>("VELDEVIA_VariablePower").varRate);
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
	}

	/// <summary>
	/// Terminate is sent twice, but credits come once: 25 + 10 = 35, taking the balance from 100 to
	/// 135. A distance of 300 does not beat the best of 1000.
	/// </summary>
	[Fact]
	public void CreditsCountDistanceAndAsteroidsOnceAndOnlyAFartherRunIsARecord() {
		Play.MainLevel();
		PlayerPrefs.SetFloat("best_distance", 1000f);
		Play.Obstacle("FireAsteroid1");
		Play.Do("click FireAsteroid1", "frames 1");
		Program.Find("ProjectileParent").transform.position = new Vector3(0, 5, 300);
		Play.Do("send Projectile Terminate", "send Projectile Terminate");
		Assert.Equal("Distance: 300.00\nBest Distance: 1000.00\nDestroyed Asteroids: 1\nCredits: 35 (25 + 10)", Play.Text("FinalStats"));
		Assert.Equal(135, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(1000f, PlayerPrefs.GetFloat("best_distance"));

		// After a fresh boot with no best distance and the tutorial key unset, 300 becomes the
		// best, shown in green, and the balance stays at 100.
		Play.Boot();
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 11");
		Program.Find("ProjectileParent").transform.position = new Vector3(0, 5, 300);
		Play.Do("send Projectile Terminate");
		Assert.StartsWith("Distance: <color=#00ff00ff>300.00</color>\nBest Distance: 300.00", Play.Text("FinalStats"));
		Assert.Equal(300f, PlayerPrefs.GetFloat("best_distance"));
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
	}

	/// <summary>
	/// With 100 credits, an unlock at 101 changes nothing, while one at exactly 100 goes through
	/// and swaps the unlock panel for the upgrade panel.
	/// </summary>
	[Fact]
	public void UnlocksAreRefusedWhenTheBalanceIsShort() {
		Play.MainLevel();
		Play.Do("send VELDEVIA_UpgradeToggleButton ToggleUpgradeWindow", "frames 1", "send UpgradesPanel UnlockLaser 101");
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Active("DL_UnlockPanel"));
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.DroneLaserKey));
		Play.Do("send UpgradesPanel UnlockGoober 100");
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Active("GE_UpgradePanel") && !Play.Active("GE_UnlockPanel"));
	}

	/// <summary>
	/// Messages stand in for contacts. Entering one end moves the ball to the other with its
	/// velocity kept and disables the end it arrives at; the fourth entry shuts both, and Activate
	/// opens them again.
	/// </summary>
	[Fact]
	public void PortalsSendToTheOtherEndAndShutAfterTheTriggerLimit() {
		Play.MainLevel();
		Play.Launch("0.5");
		GameObject pair = Play.Obstacle("RotaryPair3");
		GameObject ball = Program.Find("Projectile");
		BoxCollider a = Play.Get<BoxCollider>("RotaryPair3In"), b = Play.Get<BoxCollider>("RotaryPair3Out");
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, -5, 10);
		Play.Do("send RotaryPair3In OnTriggerEnter Projectile");
		Assert.Equal(b.transform.position, ball.transform.position);
		Assert.Equal(new Vector3(0, -5, 10), ball.GetComponent<Rigidbody>().velocity);
		Assert.True(a.enabled && !b.enabled);
		Play.Do("send RotaryPair3Out OnTriggerEnter Projectile");
		Assert.Equal(a.transform.position, ball.transform.position);
		Assert.True(!a.enabled && b.enabled);
		Play.Do("send RotaryPair3In OnTriggerEnter Projectile");
		Assert.True(a.enabled && !b.enabled);
		Play.Do("send RotaryPair3In OnTriggerEnter Projectile");
		Assert.False(a.enabled || b.enabled);
		pair.GetComponent<VELDEVIA_Obstacle>().Activate();
		Assert.True(a.enabled && b.enabled);
	}

	/// <summary>
	/// Going forward from MainLevel wraps to TitleScene, and going back from there wraps to
	/// MainLevel. Setting levelToLoad loads Loading within a frame, with no click.
	/// </summary>
	[Fact]
	public void LoadNextLevelWrapsBothWaysAndLoadsItsLevelOnStart() {
		Play.MainLevel();
		new GameObject("Next").AddComponent<LoadNextLevel>();
		Play.Do("send Next OnClickEvent", "frames 1");
		Assert.Equal("TitleScene", Application.loadedLevelName);
		new GameObject("Back").AddComponent<LoadNextLevel>().incrementOnClick = -1;
		Play.Do("send Back OnClickEvent", "frames 1");
		Assert.Equal("MainLevel", Application.loadedLevelName);
		new GameObject("Start").AddComponent<LoadNextLevel>().levelToLoad = 2;
		Play.Do("frames 1");
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	/// <summary>
	/// Volume reads 0.1 during the tutorial. Stepping back from the first step returns to
	/// TitleScene, restores 0.8 and leaves the tutorial unmarked.
	/// </summary>
	[Fact]
	public void TutorialBackFromTheFirstStepReturnsToTheTitleWithTheVolumeRestored() {
		Play.Boot();
		MasterAudio.MasterVolumeLevel = 0.8f;
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 11");
		Play.Do("send VELDEVIA_TutorialControl StepTutorial 1", "frames 1", "send VELDEVIA_TutorialControl StepTutorial -1", "frames 1");
		Assert.StartsWith("Welcome", Play.Text("TutorialText"));
		Assert.Equal(0.1f, MasterAudio.MasterVolumeLevel);
		Play.Do("send VELDEVIA_TutorialControl StepTutorial -1", "frames 1");
		Assert.Equal("TitleScene", Application.loadedLevelName);
		Assert.Equal(0.8f, MasterAudio.MasterVolumeLevel);
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));
	}
}
