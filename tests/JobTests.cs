using System;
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
		Program.Start();
		Assert.Equal(40, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(10, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.AsteroidValue));
	}

	[Fact]
	public void TitleChangesWindowsAndPlayGoesToTheTutorialOnlyTheFirstTime() {
		Play.Boot();
		Play.Do("frames 2", "send VELDEVIA_TitleCamera ChangeToWindow 1");
		var bools = Play.Get<Animator>("VELDEVIA_TitleCamera").bools;
		Assert.True(bools["ToRight"] && !bools["ToLeft"] && !bools["ToCenter"]);
		Play.Do("send VELDEVIA_TitleCamera ChangeToWindow 2");
		Assert.True(!bools["ToRight"] && bools["ToLeft"] && !bools["ToCenter"]);
		Play.Do("send VELDEVIA_TitleCamera ChangeToWindow 0");
		Assert.True(!bools["ToRight"] && !bools["ToLeft"] && bools["ToCenter"]);

		Play.Do("send VELDEVIA_TitleCamera Play", "frames 1");
		Assert.Equal("Loading", Application.loadedLevelName);
		Play.Do("frames 10");
		Assert.Equal("TutorialLevel", Application.loadedLevelName);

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
		Play.Do("frames 2", "set VolumeSlider 0.456", "send VELDEVIA_SettingsManager SetVolume VolumeSlider",
			"send VELDEVIA_UIVolumeLabel SetLabelFromSlider VolumeSlider");
		Assert.Equal(0.456f, MasterAudio.MasterVolumeLevel);
		Assert.Equal("46%", Play.Text("VolumeLabel"));

		Assert.True(Play.Get<Toggle>("TutorialToggle").isOn);
		Play.Do("set TutorialToggle false", "send VELDEVIA_SettingsManager SetTutorialToggle TutorialToggle");
		Assert.Equal(1, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));

		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.BalanceKey, 7);
		Play.Do("send VELDEVIA_SettingsManager GetConfirmation");
		Assert.True(Play.Active("ConfirmationCanvas") && !Play.Active("SettingsCanvas"));
		Assert.False(Play.Get<Button>("ResetButton").interactable || Play.Get<Button>("BackButton").interactable);
		Play.Do("send VELDEVIA_SettingsManager ResetData false");
		Assert.Equal(7, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Active("SettingsCanvas") && Play.Get<Button>("ResetButton").interactable);

		Play.Do("send VELDEVIA_SettingsManager GetConfirmation", "send VELDEVIA_SettingsManager ResetData true");
		Assert.Equal(100, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.True(Play.Get<Toggle>("TutorialToggle").isOn);
		Assert.False(Play.Active("ConfirmationCanvas"));
	}

	[Fact]
	public void TutorialStepsThroughFiveScreensThenStartsMainLevelMarkedDone() {
		Play.Boot();
		Play.Do("frames 2", "send VELDEVIA_TitleCamera Play", "frames 11");
		Assert.Equal(0.1f, MasterAudio.MasterVolumeLevel);
		string[] starts = { "Welcome", "The controls", "This is the UI", "The launch ends", "This is the Upgrade Lab" };
		string[] panels = { null, "FiringPanel", "MovingPanel", "EndPanel", "UpgradesPanel" };
		for (int i = 0; i < 5; i++) {
			Assert.StartsWith(starts[i], Play.Text("TutorialText"));
			foreach (string p in panels.Where(p => p != null)) {
				Assert.Equal(p == panels[i], Play.Active(p));
			}
			Play.Do("send VELDEVIA_TutorialControl StepTutorial 1", "frames 1");
		}
		Assert.Equal("MainLevel", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.TutorialKey));
		Assert.Equal(1f, MasterAudio.MasterVolumeLevel);
	}

	[Fact]
	public void AngleAndThreePerfectLockInsSetTheStrengthAndPayTheBonus() {
		Play.MainLevel();
		Play.Do("set AngleScrollbar 0.25");
		Assert.Equal(22.5f, Play.Get<VELDEVIA_Gyro>("VELDEVIA_Gyro").X_theta);

		var meter = Play.Get<Slider>("PowerMeter");
		var sweep = Enumerable.Range(0, 200).Select(i => { Play.Do("frames 1"); return meter.value; }).ToArray();
		Assert.Equal(1f, sweep.Max());
		Assert.True(sweep[119] > sweep[50] && sweep[199] < sweep[125]);

		Play.Launch("0.5");
		Assert.Equal(5000f, Play.Get<VELDEVIA_LauncherControl>("Launcher").strength);
		Assert.Equal(125, PlayerPrefs.GetInt(VELDEVIA_PrefsKeyManager.BalanceKey));
		Assert.Equal(0.125f, Play.Get<Image>("SweetSpot").rectTransform.localScale.y);
		Assert.Equal("Perfect Power!!\nBonus 25 Credits!!!", Play.Text("VELDEVIA_UIFader"));
	}

	[Fact]
	public void LaunchCountsDownAppliesUpgradesAndFiresAtTheAngle() {
		Play.MainLevel();
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_EnergyKey, 2);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.DroneLaser_CoolDownKey, 1);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_BounceKey, 2);
		PlayerPrefs.SetInt(VELDEVIA_PrefsKeyManager.Goober_FrictionKey, 3);
		Play.Do("set AngleScrollbar 0.3333333");
		for (int i = 0; i < 3; i++) {
			Play.Do("set PowerMeter 0.5", "send VELDEVIA_VariablePower LockIn");
		}
		Assert.Equal("3", Play.Text("VELDEVIA_UIShrinker"));
		Assert.True(Play.Active("MovingPanel") && !Play.Active("FiringPanel"));
		int frames = 0;
		while (!VELDEVIA_LauncherControl.Fired) {
			Play.Do("frames 1");
			frames++;
		}
		Assert.InRange(frames, 179, 181);
		Assert.Contains("3\nSound: CountDown\n2\nSound: CountDown\n1\nSound: CountDown\nFire!!!", Play.Output.ToString().Replace("\r", ""));

		var drone = Play.Get<VELDEVIA_DroneLaser>("Drone");
		Assert.Equal(0.65f, drone.FireCost, 4);
		Assert.Equal(0.2f, drone.CoolRate, 4);
		var bounce = Play.Get<SphereCollider>("Projectile").material;
		Assert.Equal(0.8f, bounce.bounciness, 4);
		Assert.Equal(0.05f, bounce.dynamicFriction, 4);

		GameObject ball = Program.Find("Projectile");
		Vector3 v = ball.GetComponent<Rigidbody>().velocity;
		Assert.Null(ball.transform.parent);
		Assert.Equal(30.0, Math.Atan2(v.y, v.z) * 180 / Math.PI, 2);
		Assert.Equal(100f, v.magnitude, 2);
		Assert.False(Play.Active("GooberModel"));
		Assert.True(Play.Active("FiredGooberModel"));
	}
}
