/*
 * Drives the game headlessly through xUnit facts. Each fact starts with Play.Boot or
 * Play.MainLevel, then feeds Play.Do script lines such as "frames N", "set Widget value", "send
 * Object Method arg" and "click Object". The results are read back through PlayerPrefs keys,
 * Play.Get, Play.Text and Play.Active, Application.loadedLevelName and the captured Play.Output
 * log. Program.Start runs startup again over the saved data, which lets a fact check what survives
 * a restart. Steps inside a fact depend on the scene and saved values that earlier steps left
 * behind.
 */
using System;
using System.Globalization;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	[Fact]
	public void BootResetsSavedDataOnlyOnTheFirstStartThenShowsTheTitle() {
		Play.Boot();
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));
		Assert.Equal(10, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue));
		Assert.Equal(0, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey));
		Play.Do("frames 1");
		Assert.Equal("TitleScene", Application.loadedLevelName);

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 40);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.AsteroidValue, 3);
		// The second start keeps the changed balance of 40 but puts AsteroidValue back to 10. So
		// the balance default is written only on the first start, while AsteroidValue is reset on
		// every start.
		Program.Start();
		Assert.Equal(40, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(10, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue));
	}

	[Fact]
	public void TitleChangesWindowsAndPlayGoesToTheTutorialOnlyTheFirstTime() {
		Play.Boot();
		Play.Do("frames 2", "send VELDEVIA_TitleCamera ChangeToWindow 1");
		// The same bools dictionary is read again after each send, so the Animator must update it
		// in place: window 1 sets only ToRight, window 2 only ToLeft and window 0 only ToCenter.
		var bools = Play.Get<Animator>("VELDEVIA_TitleCamera").bools;
		Assert.True(bools["ToRight"] && !bools["ToLeft"] && !bools["ToCenter"]);
		Play.Do("send VELDEVIA_TitleCamera ChangeToWindow 2");
		Assert.True(!bools["ToRight"] && bools["ToLeft"] && !bools["ToCenter"]);
		Play.Do("send VELDEVIA_TitleCamera ChangeToWindow 0");
		Assert.True(!bools["ToRight"] && !bools["ToLeft"] && bools["ToCenter"]);

		// Play passes through the Loading scene first. TutorialKey is still 0 after boot, so ten
		// more frames end in TutorialLevel.
		Play.Do("send VELDEVIA_TitleCamera Play", "frames 1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Do("frames 10");
		Assert.Equal("TutorialLevel", Application.loadedLevelName);

		// With TutorialKey at 1 and a restart, the same Play path ends in MainLevel instead.
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 1);
		Program.Start();
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 11");
		Assert.Equal("MainLevel", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingShowsProgressThenLoadsTheNamedScene() {
		Play.Boot();
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 1);
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 1");
		var text = Play.Get<Text>("LoadingText");
		var slider = Play.Get<Slider>("LoadingSlider");
		// Each of the five frames samples the label and the slider together. Progress rises by
		// 0.25 per frame, so the second sample reads "Loading ... 25% 0.25", and MainLevel is
		// loaded once progress reaches 1.
		var seen = Enumerable.Range(0, 5).Select(i => {
			Play.Do("frames 1");
			return text.text + " " + slider.value;
		}).ToArray();
		Assert.Equal(new[] { "Loading ... 0% 0", "Loading ... 25% 0.25", "Loading ... 50% 0.5", "Loading ... 75% 0.75", "Loading ... 100% 1" }, seen);
		Assert.Equal("MainLevel", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsSetVolumeTutorialAndResetAfterConfirmation() {
		Play.Boot();
		// The 0.456 volume goes to MasterAudio unchanged, while the label rounds 45.6 to the whole
		// percent 46.
		Play.Do("frames 2", "set VolumeSlider 0.456", "send VELDEVIA_SettingsManager SetVolume VolumeSlider",
			"send VELDEVIA_UIVolumeLabel SetLabelFromSlider VolumeSlider");
		Assert.Equal(0.456f, MasterAudio.MasterVolumeLevel);
		Assert.Equal("46%", Play.Text("VolumeLabel"));

		Assert.True(Play.Get<Toggle>("TutorialToggle").isOn);
		// The toggle works against the saved key: switching it off stores TutorialKey 1, the value
		// that later sends Play straight to MainLevel.
		Play.Do("set TutorialToggle false", "send VELDEVIA_SettingsManager SetTutorialToggle TutorialToggle");
		Assert.Equal(1, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 7);
		// GetConfirmation swaps in the confirmation canvas and disables Reset and Back. ResetData
		// false must re-enable them and leave the balance of 7 untouched.
		Play.Do("send VELDEVIA_SettingsManager GetConfirmation");
		Assert.True(Play.Active("ConfirmationCanvas") && !Play.Active("SettingsCanvas"));
		Assert.False(Play.Get<Button>("ResetButton").interactable || Play.Get<Button>("BackButton").interactable);
		Play.Do("send VELDEVIA_SettingsManager ResetData false");
		Assert.Equal(7, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Active("SettingsCanvas") && Play.Get<Button>("ResetButton").interactable);

		// Confirming resets the balance to the default 100, turns the tutorial toggle back on and
		// hides the confirmation canvas.
		Play.Do("send VELDEVIA_SettingsManager GetConfirmation", "send VELDEVIA_SettingsManager ResetData true");
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Get<Toggle>("TutorialToggle").isOn);
		Assert.False(Play.Active("ConfirmationCanvas"));
	}

	[Fact]
	public void TutorialStepsThroughFiveScreensThenStartsMainLevelMarkedDone() {
		Play.Boot();
		// After boot TutorialKey is 0, so Play reaches TutorialLevel, where the master volume is
		// held at 0.1 until the tutorial ends.
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 11");
		Assert.Equal(0.1f, MasterAudio.MasterVolumeLevel);
		string[] starts = { "Welcome", "The controls", "This is the UI", "The launch ends", "This is the Upgrade Lab" };
		string[] panels = { null, "FiringPanel", "MovingPanel", "EndPanel", "UpgradesPanel" };
		// Screen i must show text starting with starts[i], and only panels[i] may be active. The
		// null first entry means no panel is active on the Welcome screen.
		for (int i = 0; i < 5; i++) {
			Assert.StartsWith(starts[i], Play.Text("TutorialText"));
			foreach (string p in panels.Where(p => p != null)) {
				Assert.Equal(p == panels[i], Play.Active(p));
			}
			Play.Do("send VELDEVIA_TutorialControl StepTutorial 1", "frames 1");
		}
		// Stepping past the fifth screen loads MainLevel, saves TutorialKey as 1 and restores full
		// volume.
		Assert.Equal("MainLevel", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));
		Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
	}

	[Fact]
	public void AngleAndThreePerfectLockInsSetTheStrengthAndPayTheBonus() {
		Play.MainLevel();
		// Both measured points fit value × 90: 0.25 gives 22.5 degrees here, and 0.3333333 gives
		// the 30-degree launch in the next fact.
		Play.Do("set AngleScrollbar 0.25");
		Assert.Equal(22.5f, Play.Get<VELDEVIA_Gyro>("VELDEVIA_Gyro").X_theta);

		var meter = Play.Get<Slider>("PowerMeter");
		// Over 200 sampled frames the meter peaks at exactly 1 and moves both ways: frame 119 is
		// above frame 50, while frame 199 is below frame 125.
		var sweep = Enumerable.Range(0, 200).Select(i => { Play.Do("frames 1"); return meter.value; }).ToArray();
		Assert.Equal(1f, sweep.Max());
		Assert.True(sweep[119] > sweep[50] && sweep[199] < sweep[125]);

		// Three perfect lock-ins at 0.5 set strength 5000 and add a 25-credit bonus to the
		// starting 100, giving 125. They also shrink SweetSpot to 0.125 and fade in the bonus
		// message.
		Play.Launch("0.5");
		Assert.Equal(5000f, Play.Get<VELDEVIA_LauncherControl>("Launcher").strength);
		Assert.Equal(125, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(0.125f, Play.Get<Image>("SweetSpot").rectTransform.localScale.y);
		Assert.Equal("Perfect Power!!\nBonus 25 Credits!!!", Play.Text("VELDEVIA_UIFader"));
	}

	[Fact]
	public void LaunchCountsDownAppliesUpgradesAndFiresAtTheAngle() {
		Play.MainLevel();
		// The upgrade levels are stored before the lock-ins so the launch reads them. The expected
		// values are FireCost 0.65 for energy 2, CoolRate 0.2 for cooldown 1, bounciness 0.8 for
		// bounce 2 and dynamicFriction 0.05 for friction 3.
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey, 2);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey, 1);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey, 2);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_FrictionKey, 3);
		Play.Do("set AngleScrollbar 0.3333333");
		for (int i = 0; i < 3; i++) {
			// After the third lock-in the countdown shows 3, and the moving panel replaces the
			// firing panel.
			Play.Do("set PowerMeter 0.5", "send VELDEVIA_VariablePower LockIn");
		}
		Assert.Equal("3", Play.Text("VELDEVIA_UIShrinker"));
		Assert.True(Play.Active("MovingPanel") && !Play.Active("FiringPanel"));
		int frames = 0;
		while (!VELDEVIA_LauncherControl.Fired) {
			Play.Do("frames 1");
			frames++;
		}
		// The 179 to 181 range allows one frame either way for the three countdown steps before
		// "Fire!!!".
		Assert.InRange(frames, 179, 181);
		// Replace strips carriage returns so the expected log still matches where the newline is
		// \r\n.
		Assert.Contains("3\nSound: CountDown\n2\nSound: CountDown\n1\nSound: CountDown\nFire!!!", Play.Output.ToString().Replace("\r", ""));

		var drone = Play.Get<VELDEVIA_DroneLaser>("Drone");
		Assert.Equal(0.65f, drone.FireCost, 4);
		Assert.Equal(0.2f, drone.CoolRate, 4);
		var bounce = Play.Get<SphereCollider>("Projectile").material;
		Assert.Equal(0.8f, bounce.bounciness, 4);
		Assert.Equal(0.05f, bounce.dynamicFriction, 4);

		GameObject ball = Program.Find("Projectile");
		Vector3 v = ball.GetComponent<Rigidbody>().velocity;
		// Firing detaches the projectile from its parent. Its velocity points 30 degrees above the
		// z axis in the y-z plane, from the 0.3333333 scrollbar, at speed 100.
		Assert.Null(ball.transform.parent);
		Assert.Equal(30.0, Math.Atan2(v.y, v.z) * 180 / Math.PI, 2);
		Assert.Equal(100f, v.magnitude, 2);
		Assert.False(Play.Active("GooberModel"));
		Assert.True(Play.Active("FiredGooberModel"));
	}

	[Fact]
	public void FlightFollowsWithTheCameraRecyclesSegmentsAndShowsHeightAndDetails() {
		Play.MainLevel();
		Play.Launch("0.5");
		// Scrollbar 0.75 turns the camera. After 400 frames in all, its yaw must read 320 degrees
		// and it must stay less than 100 units behind the ball in z.
		Play.Do("set CameraScrollbar 0.75", "send MainCamera SetRotationFromSlider CameraScrollbar", "frames 100");
		GameObject ball = Program.Find("Projectile");
		Assert.True(Play.Active("VELDEVIA_OOSPanel"));
		// The out-of-screen panel shows the ball's height to two decimals, and the details show
		// its z position as the distance.
		Assert.Equal(ball.transform.position.y.ToString("0.00"), Play.Text("OOSText"));
		Assert.StartsWith("--- Details ---", Play.Text("FlightDetails"));
		Assert.Contains("Distance: " + ball.transform.position.z.ToString("0.00"), Play.Text("FlightDetails"));

		Play.Do("frames 300");
		Transform cam = Program.Find("MainCamera").transform;
		Assert.Equal(320f, cam.rotation.eulerAngles.y, 0);
		Assert.True(cam.position.z > ball.transform.position.z - 100);
		// The segment collider follows the ball's z at a fixed height of -1. Track segments are
		// picked by a name of "Segment" plus one character, and one of them must have been moved
		// to z 570 during flight.
		Assert.Equal(-1f, Program.Find("SegCollider").transform.position.y);
		Assert.Equal(ball.transform.position.z, Program.Find("SegCollider").transform.position.z);
		Assert.Contains(Engine.Objects.Where(g => g.name.StartsWith("Segment") && g.name.Length == 8), g => g.transform.position.z == 570f);
	}

	[Fact]
	public void ObstaclesBoostChangeMaterialEndTheRunAndTeleport() {
		Play.MainLevel();
		Play.Launch("0.5");
		GameObject ball = Program.Find("Projectile");
		Rigidbody body = ball.GetComponent<Rigidbody>();
		GameObject rotary = Play.Obstacle("RotaryPair3");

		GameObject fire = Play.Obstacle("FireAsteroid2");
		// Each obstacle is met by placing the ball 4.5 units before it in z and running one frame.
		// The fire asteroid adds to both the y and z velocity and then deactivates itself.
		ball.transform.position = fire.transform.position - new Vector3(0, 0, 4.5f);
		body.velocity = new Vector3(0, -10, 60);
		Play.Do("frames 1");
		Assert.Equal(10.16f + 28.28f, body.velocity.y, 1);
		Assert.Equal(60f + 28.28f, body.velocity.z, 1);
		Assert.False(fire.activeSelf);

		GameObject ice = Play.Obstacle("IceAsteroid2");
		ball.transform.position = ice.transform.position - new Vector3(0, 0, 4.5f);
		Play.Do("frames 1");
		// The ice asteroid hands its own PhysMat object to the ball's collider, checked by
		// reference, and swaps its rock for the explosion.
		Assert.Same(ice.GetComponent<VELDEVIA_Asteroid>().PhysMat, ball.GetComponent<SphereCollider>().material);
		Assert.True(Play.Active("IceAsteroid2Explosion") && !Play.Active("IceAsteroid2Rock"));

		GameObject portal = Play.Obstacle("PortalPair2");
		ball.transform.position = Program.Find("PortalPair2In").transform.position - new Vector3(0, 0, 1.5f);
		body.velocity = new Vector3(0, -10, 60);
		Play.Do("frames 1");
		// The portal entrance moves the ball to the exact exit position and changes its vertical
		// speed.
		Assert.Equal(Program.Find("PortalPair2Out").transform.position, ball.transform.position);
		Assert.Equal(10.16f + 1.41f, body.velocity.y, 1);

		GameObject hole = Play.Obstacle("BlackHole2");
		ball.transform.position = hole.transform.position - new Vector3(0, 0, 4.5f);
		Play.Do("frames 1");
		// The black hole pins the ball at the hole's centre, turns off gravity and ends the run.
		// The rotary pair fetched earlier must have turned away from identity by now.
		Assert.Equal(hole.transform.position, ball.transform.position);
		Assert.False(body.useGravity);
		Assert.True(Play.Active("EndPanel"));
		Assert.Contains("Black Hole termination", Play.Output.ToString());
		Assert.NotEqual(Quaternion.identity, rotary.transform.rotation);
	}

	[Fact]
	public void TappingAnAsteroidFiresTheLaserDestroysItAndHeatsTheLaser() {
		Play.MainLevel();
		GameObject rock = Play.Obstacle("FireAsteroid1");
		// A click fires the laser with no launch needed. The expected heat of 0.6 - 0.2/60 after
		// one frame, and 0.4 - 0.2/60 after 60 more, fits a rise to 0.6 followed by cooling of 0.2
		// per second over 1/60-second frames.
		Play.Do("click FireAsteroid1", "frames 1");
		Assert.False(rock.GetComponent<Renderer>().enabled);
		Assert.True(Play.Active("FireAsteroid1Explosion"));
		Assert.Contains("Hit by a laser!!", Play.Output.ToString());
		Assert.Contains("Sound: DroneLaser", Play.Output.ToString());
		var laser = Play.Get<VELDEVIA_DroneLaser>("Drone");
		Assert.Equal(1, laser.DestroyedTargets);
		Assert.Equal(0.6f - 0.2f / 60, laser.Heat, 4);
		Assert.Equal(laser.Heat, Play.Get<Slider>("HeatSlider").value);
		Play.Do("frames 60");
		Assert.Equal(0.4f - 0.2f / 60, laser.Heat, 3);
	}

	[Fact]
	public void GameOverShowsTheRunsStatsPaysCreditsAndLeavesByReloadOrTitle() {
		Play.MainLevel();
		// A 0.3 launch reaches game over within 3000 frames. Credits are floor(z × 0.05), so a run
		// ending at z 250.4 pays 12 and the balance becomes 112.
		Play.Launch("0.3");
		Play.Do("frames 3000");
		Assert.True(Play.Active("EndPanel") && !Play.Active("MovingPanel") && Play.Active("VELDEVIA_UpgradeToggleButton"));
		float z = Program.Find("Projectile").transform.position.z;
		int credits = (int)Math.Floor(z * 0.05f);
		// In the first run of the session the best distance equals z, and it is saved under
		// "best_distance".
		Assert.Equal(string.Format("Distance: <color=#00ff00ff>{0:0.00}</color>\nBest Distance: {0:0.00}\nDestroyed Asteroids: 0\nCredits: {1} ({1} + 0)", z, credits),
			Play.Text("FinalStats"));
		Assert.Equal(z, PlayerPrefs.GetFloat("best_distance"));
		Assert.Equal(100 + credits, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));

		// ReloadLevel passes through Loading back to MainLevel, and BackToMain reaches TitleScene.
		Play.Do("send Launcher ReloadLevel", "frames 1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Do("frames 10");
		Assert.Equal("MainLevel", Application.loadedLevelName);
		Play.Do("send Launcher BackToMain", "frames 10");
		Assert.Equal("TitleScene", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradeLabUnlocksUpgradesWithCostTimerAndLevel() {
		Play.MainLevel();
		Play.Do("send VELDEVIA_UpgradeToggleButton ToggleUpgradeWindow", "frames 1");
		Assert.True(Play.Active("UpgradesPanel") && !Play.Active("FiringPanel"));
		Assert.Equal("Back", Play.Text("UpgradeButtonText"));
		Assert.Equal("Balance: 100 CR", Play.Text("VELDEVIA_StatsDisplay"));
		Assert.True(Play.Active("DL_UnlockPanel") && !Play.Active("DL_UpgradePanel"));

		// Unlocking the laser for 100 spends the whole starting balance. The first energy level
		// then costs 0, and the cooldown upgrade costs 250.
		Play.Do("send UpgradesPanel UnlockLaser 100", "frames 1");
		Assert.True(Play.Active("DL_UpgradePanel") && !Play.Active("DL_UnlockPanel"));
		Assert.Equal("Balance: 0 CR", Play.Text("VELDEVIA_StatsDisplay"));
		Assert.Equal("Upgrade: 0 CR", Play.Text("EnergyButtonText"));
		Assert.Equal("Upgrade: 250 CR", Play.Text("CoolDownButtonText"));

		// A device clock in 12-hour form still waits out the timer.
		var clock12 = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		clock12.DateTimeFormat.LongTimePattern = "h:mm:ss tt";
		CultureInfo.CurrentCulture = clock12;
		Play.Do("send EnergyUpgrade UpgradeStat", "frames 1");
		// The 12-hour culture covers only the send that starts the timer, and it is set back to
		// invariant before any later step runs.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Assert.False(Play.Active("EnergyButton"));
		// Once started, the upgrade hides its button and shows 59 seconds remaining with level
		// text 1/3, before the saved level has changed.
		Assert.Equal("59 seconds", Play.Text("EnergyTimerText"));
		Assert.Equal("Level: 1/3", Play.Text("EnergyLevelText"));
		Play.Do("send CoolDownUpgrade UpgradeStat");
		// With the balance at 0, the 250-credit cooldown upgrade is refused with a fader message.
		Assert.Equal("Not Enough Credits", Play.Text("VELDEVIA_UIFader"));

		// An end time one second in the past ends the timer within two frames: the saved energy
		// level becomes 1, the price shows 250 and the button comes back.
		PlayerPrefs.SetString(VELDEVIA_PrefsKeyManager.DroneLaser_Energy_EndTime_Key, DateTime.UtcNow.AddSeconds(-1).ToString());
		Play.Do("frames 2");
		Assert.Equal(1, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey));
		Assert.Equal("Level: 1/3", Play.Text("EnergyLevelText"));
		Assert.Equal("Upgrade: 250 CR", Play.Text("EnergyButtonText"));
		Assert.True(Play.Active("EnergyButton"));

		Play.Do("send VELDEVIA_UpgradeToggleButton ToggleUpgradeWindow");
		Assert.True(Play.Active("FiringPanel") && !Play.Active("UpgradesPanel"));
		Assert.Equal("Upgrade Lab", Play.Text("UpgradeButtonText"));
	}

	[Fact]
	public void LeaderboardsShowAfterSignIn() {
		Play.Boot();
		Play.Do("frames 2");
		// Sign-in succeeds within two frames of boot and shows the leaderboard button, and the
		// title button then opens all leaderboards.
		Assert.True(VELDEVIA_GameCenterManager.SuccessAuth);
		Assert.True(Play.Active("LeaderButton"));
		Play.Do("send VELDEVIA_TitleCamera DisplayLeaderboards");
		Assert.Contains("Leaderboards: all", Play.Output.ToString());

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.TutorialKey, 1);
		// Terminate ends the run right after MainLevel loads, so the game-over leaderboard button
		// appears and opens leader.space.goober.
		Play.Do("send VELDEVIA_TitleCamera Play", "frames 12", "send Projectile Terminate", "frames 1");
		Assert.True(Play.Active("GameOverLeaderButton"));
		Play.Do("send Launcher DisplayLeaderboard");
		Assert.Contains("Leaderboard: leader.space.goober", Play.Output.ToString());
	}

	[Fact]
	public void ShareHandsTheDistanceTextAndAScreenshotToTheSheet() {
		Play.MainLevel();
		// The shared distance is the parent's z of 123.5. Both share calls log their text together
		// with a 1024x768 screenshot, and the end panel stays up.
		Program.Find("ProjectileParent").transform.position = new Vector3(0, 5, 123.5f);
		Play.Do("send Projectile Terminate", "send VELDEVIA_SocialNetworking ShareFB", "frames 1",
			"send VELDEVIA_SocialNetworking ShareTwitter", "frames 1");
		string output = Play.Output.ToString();
		Assert.Contains("Share to Facebook: I launched my Goober 123.5 meters", output);
		Assert.Contains("Share to Twitter: I launched my Goober 123.5 meters", output);
		Assert.Contains("[screenshot 1024x768]", output);
		Assert.True(Play.Active("EndPanel"));
	}

	[Fact]
	public void HelperComponentsDoWhatTheirCodeSaysInTheExample() {
		Play.Boot();
		// Example.Main runs the helper components. A painted colour must change on click, a lamp
		// must turn RGBA(1, 1, 0.5, 1) when clicked, and a pushed object must stay at zero for 29
		// frames before a force of 100 along z moves it to z 2. That object must still be kept in
		// the Loading scene.
		Example.Main();
		string output = Play.Output.ToString();
		Assert.Contains("Label: 46%!", output);
		Assert.Contains("Painted: RGBA(0.250, 1.000, 1.000, 1.000)\n> click Painted\nPainted: RGBA(", output);
		Assert.DoesNotContain("> click Painted\nPainted: RGBA(0.250, 1.000, 1.000, 1.000)", output);
		Assert.Contains("> click Lamp\nLamp: RGBA(1.000, 1.000, 0.500, 1.000)", output);
		Assert.Contains("Prism focus: " + Mathf.Sin(31 * Time.deltaTime) * 100f + "\n", output);
		Assert.Contains("Toggled, Prism focus: False, 7", output);
		Assert.Contains("54.0, 0.0), (357.0, 5.0, 0.0)", output);
		Assert.Contains("> frames 29\nPushed: (0.0, 0.0, 0.0)", output);
		Assert.Contains("Force: (0.0, 0.0, 100.0) applied now.\nPushed: (0.0, 0.0, 2.0)", output);
		Assert.Contains("Scene, Pushed kept: Loading, True", output);
	}
}
