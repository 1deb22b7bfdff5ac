// The game's five scenes, built in code in place of scene files: the objects that the scripts look
// up or have assigned, named so that the host's commands reach them. There is no art: materials are
// blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// A scene's index is its place in this order (Bootstrap 0, TitleScene 1, Loading 2,
	/// TutorialLevel 3, MainLevel 4), and Program.Start loads index 0.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Bootstrap", Bootstrap);
		Engine.AddScene("TitleScene", Title);
		Engine.AddScene("Loading", Loading);
		Engine.AddScene("TutorialLevel", Tutorial);
		Engine.AddScene("MainLevel", Level);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			// The parent is set before localPosition, so the coordinates given are relative to the
			// parent; the parent setter's kept world position is then overwritten.
			g.transform.parent = parent.transform;
		}
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject Named(string name) {
		// Takes the last object with the name, so when Tutorial runs after Level it picks the
		// object Level has just made over any older one of that name. It throws when none exists.
		return Engine.Objects.Last(g => g.name == name);
	}

	static Text Label(string name, GameObject parent, string text) {
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Button(string name, GameObject parent, string label) {
		GameObject g = Obj(name, parent);
		// The caption is a child Text named after the button with `Label` appended.
		Label(name + "Label", g, label);
		return g.AddComponent<Button>();
	}

	static Material[] Materials(string name, int count) {
		// Names run from 1, so `Materials("Skybox", 3)` gives Skybox1, Skybox2 and Skybox3.
		return Enumerable.Range(1, count).Select(i => new Material { name = name + i }).ToArray();
	}

	static void Bootstrap() {
		Obj("Bootstrap").AddComponent<Bootstrap>();
		Obj("VELDEVIA_GameCenterManager").AddComponent<VELDEVIA_GameCenterManager>();
	}

	static void Title() {
		GameObject cam = Obj("VELDEVIA_TitleCamera", null, 0, 1, -10);
		// The title camera carries the MainCamera tag, so tag lookups for that tag find it.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		VELDEVIA_TitleCamera title = cam.AddComponent<VELDEVIA_TitleCamera>();
		title.anim = cam.AddComponent<Animator>();
		title.leaderButton = Button("LeaderButton", null, "Leaderboards").gameObject;

		VELDEVIA_SettingsManager settings = Obj("VELDEVIA_SettingsManager").AddComponent<VELDEVIA_SettingsManager>();
		// The two canvases are plain objects with no UI component; only their children carry
		// controls.
		settings.settingsCanvas = Obj("SettingsCanvas");
		settings.confirmationCanvas = Obj("ConfirmationCanvas");
		settings.tutorialToggle = Obj("TutorialToggle", settings.settingsCanvas).AddComponent<Toggle>();
		Label("TutorialToggleLabel", settings.tutorialToggle.gameObject, "Tutorial");
		settings.volumeSlider = Obj("VolumeSlider", settings.settingsCanvas).AddComponent<Slider>();
		settings.backButton = Button("BackButton", settings.settingsCanvas, "Back");
		settings.resetButton = Button("ResetButton", settings.settingsCanvas, "Reset Data");
		// Yes and No are made but not handed to the settings script.
		Button("YesButton", settings.confirmationCanvas, "Yes");
		Button("NoButton", settings.confirmationCanvas, "No");
		// The volume label lives on the settings canvas while its script sits on a separate root
		// object.
		Obj("VELDEVIA_UIVolumeLabel").AddComponent<VELDEVIA_UIVolumeLabel>().label = Label("VolumeLabel", settings.settingsCanvas, "100%");

		GameObject sky = Obj("VELDEVIA_SkyboxRandomiser");
		sky.AddComponent<Renderer>();
		sky.AddComponent<VELDEVIA_SkyboxRandomiser>().selections = Materials("Skybox", 3);
	}

	static void Loading() {
		VELDEVIA_LoadingScreen screen = Obj("VELDEVIA_LoadingScreen").AddComponent<VELDEVIA_LoadingScreen>();
		screen.slider = Obj("LoadingSlider").AddComponent<Slider>();
		screen.text = Label("LoadingText", null, string.Empty);
	}

	static void Tutorial() {
		// The tutorial is the full level with the tutorial controller on top, so the Named lookups
		// below find the level's objects.
		Level();
		VELDEVIA_TutorialControl tutorial = Obj("VELDEVIA_TutorialControl").AddComponent<VELDEVIA_TutorialControl>();
		tutorial.tutorialPanel = Obj("TutorialPanel");
		tutorial.tutorial_text = Label("TutorialText", tutorial.tutorialPanel, string.Empty);
		tutorial.backButton = Button("BackButton", tutorial.tutorialPanel, "Back");
		tutorial.nextButton = Button("NextButton", tutorial.tutorialPanel, "Next");
		tutorial.movingPanel = Named("MovingPanel");
		tutorial.firingPanel = Named("FiringPanel");
		tutorial.gameOverPanel = Named("EndPanel");
		tutorial.upgradesPanel = Named("UpgradesPanel");
		tutorial.scroller = Named("AngleScrollbar").GetComponent<Scrollbar>();
		// FireButtonLabel is a new root object here, since Level makes no object of that name.
		tutorial.fireButtonLabel = Obj("FireButtonLabel");
		tutorial.drone = Named("Drone");
		tutorial.projectileParent = Named("ProjectileParent");
		tutorial.projectile = Named("Projectile");
	}

	static void Level() {
		// Both materials share a bounciness of 0.7 and differ only in dynamic friction, 0.3
		// against 0.
		PhysicMaterial bounce = new PhysicMaterial { name = "Bounce", bounciness = 0.7f, dynamicFriction = 0.3f };
		PhysicMaterial ice = new PhysicMaterial { name = "Ice", bounciness = 0.7f, dynamicFriction = 0f };
		// The four panels are root objects, and most UI below hangs under one of them.
		GameObject firing = Obj("FiringPanel"), moving = Obj("MovingPanel"), end = Obj("EndPanel"), lab = Obj("UpgradesPanel");

		VELDEVIA_VariablePower power = Obj("VELDEVIA_VariablePower", firing).AddComponent<VELDEVIA_VariablePower>();
		power.varPower = Obj("PowerMeter", firing).AddComponent<Slider>();
		power.sweetSpot = Obj("SweetSpot", firing).AddComponent<Image>();
		Scrollbar angle = Obj("AngleScrollbar", firing).AddComponent<Scrollbar>();
		// Starting at 0.5 puts the launch angle that VELDEVIA_Gyro reads at 0.5 × 90 = 45 degrees.
		angle.value = 0.5f;

		Obj("CameraScrollbar", moving).AddComponent<Scrollbar>().value = 0.5f;
		GameObject oos = Obj("VELDEVIA_OOSPanel", moving);
		oos.AddComponent<VELDEVIA_OOSPanel>();
		Label("OOSText", oos, string.Empty);
		Text details = Label("FlightDetails", moving, string.Empty);
		// The heat slider is made here but is wired to the drone's cooldown script further down.
		Slider heat = Obj("HeatSlider", moving).AddComponent<Slider>();

		Text stats = Label("FinalStats", end, string.Empty);
		Obj("VELDEVIA_GameOverPanel", end).AddComponent<VELDEVIA_GameOverPanel>().leaderboardButton = Button("GameOverLeaderButton", end, "Leaderboard").gameObject;
		Obj("VELDEVIA_SocialNetworking", end).AddComponent<VELDEVIA_SocialNetworking>().deathPanel = end;

		// The lab script sits on the UpgradesPanel object itself, so it goes inactive along with
		// the panel.
		VELDEVIA_UpgradeLab upgrades = lab.AddComponent<VELDEVIA_UpgradeLab>();
		upgrades.DL_UnlockPanel = Obj("DL_UnlockPanel", lab);
		upgrades.DL_UpgradePanel = Obj("DL_UpgradePanel", lab);
		upgrades.GE_UnlockPanel = Obj("GE_UnlockPanel", lab);
		upgrades.GE_UpgradePanel = Obj("GE_UpgradePanel", lab);
		// The two drone-laser upgrades go under the DL upgrade panel and the two goober upgrades
		// under the GE one.
		Upgrade("Energy", UpgradeType.DroneLaser_Energy, upgrades.DL_UpgradePanel);
		Upgrade("CoolDown", UpgradeType.DroneLaser_CoolDown, upgrades.DL_UpgradePanel);
		Upgrade("Bounce", UpgradeType.SpaceGoober_Bounce, upgrades.GE_UpgradePanel);
		Upgrade("Friction", UpgradeType.SpaceGoober_Friction, upgrades.GE_UpgradePanel);
		GameObject balance = Obj("VELDEVIA_StatsDisplay", lab);
		balance.AddComponent<VELDEVIA_StatsDisplay>().display = balance.AddComponent<Text>();

		// The toggle button gets all four panels, the same objects the launcher and projectile are
		// given.
		VELDEVIA_UpgradeToggleButton toggle = Obj("VELDEVIA_UpgradeToggleButton").AddComponent<VELDEVIA_UpgradeToggleButton>();
		toggle.buttonText = Label("UpgradeButtonText", toggle.gameObject, "Upgrade Lab");
		toggle.firingPanel = firing;
		toggle.movingPanel = moving;
		toggle.gameoverPanel = end;
		toggle.upgradePanel = lab;
		GameObject fader = Obj("VELDEVIA_UIFader");
		// The fader and the shrinker each display a Text on their own object.
		fader.AddComponent<VELDEVIA_UIFader>().display = fader.AddComponent<Text>();
		GameObject shrinker = Obj("VELDEVIA_UIShrinker");
		shrinker.AddComponent<VELDEVIA_UIShrinker>().display = shrinker.AddComponent<Text>();

		GameObject launcher = Obj("Launcher");
		VELDEVIA_LauncherControl control = launcher.AddComponent<VELDEVIA_LauncherControl>();
		control.projectileDataDisplay = details;
		control.FiringPanel = firing;
		control.MovingPanel = moving;
		control.UpgradesPanel = lab;
		control.UpgradeButton = toggle.gameObject;
		control.bounceMaterial = bounce;
		Obj("VELDEVIA_Gyro", launcher).AddComponent<VELDEVIA_Gyro>().angleScroller = angle;
		// The holder sits 5 units above the launcher, which is at the origin, so the projectile
		// starts at world (0, 5, 0).
		GameObject holder = Obj("ProjectileParent", launcher, 0, 5, 0);
		holder.AddComponent<VELDEVIA_ProjectileLock>();
		GameObject ball = Obj("Projectile", holder);
		// The Projectile tag lets tag lookups find the ball.
		ball.tag = "Projectile";
		ball.AddComponent<Rigidbody>().useGravity = false;
		SphereCollider sphere = ball.AddComponent<SphereCollider>();
		sphere.radius = 1f;
		// The ball's collider uses the bounce material, the one the launcher is also given.
		sphere.material = bounce;
		VELDEVIA_Projectile projectile = ball.AddComponent<VELDEVIA_Projectile>();
		projectile.endPanel = end;
		projectile.movingPanel = moving;
		projectile.UpgradeButton = toggle.gameObject;
		projectile.finalStatsDisplay = stats;
		// The goober model and the fired model are empty children of the ball; only the default
		// model gets a renderer and the skin randomiser.
		projectile.defaultProj = Obj("GooberModel", ball);
		projectile.postFiredProj = Obj("FiredGooberModel", ball);
		projectile.defaultProj.AddComponent<SkinnedMeshRenderer>();
		projectile.defaultProj.AddComponent<VELDEVIA_GooberSkinRandomiser>().skins = Materials("GooberSkin", 3);

		// The drone is placed at (60, 20, 0), turned 270 degrees about y and tipped 15 degrees
		// about x.
		GameObject drone = Obj("Drone", null, 60, 20, 0);
		drone.transform.rotation = Quaternion.Euler(15, 270, 0);
		VELDEVIA_CooldownSlider cooldown = drone.AddComponent<VELDEVIA_CooldownSlider>();
		cooldown.cdSlider = heat;
		// The fill and handle images are children of the heat slider.
		cooldown.images = new[] { Obj("HeatFill", heat.gameObject).AddComponent<Image>(), Obj("HeatHandle", heat.gameObject).AddComponent<Image>() };
		drone.AddComponent<VELDEVIA_DroneLaser>()._cdSlider = cooldown;
		// The two laser launchers sit one unit either side of the drone along its own x axis.
		Obj("LaserLeft", drone, -1, 0, 0).AddComponent<ArcReactor_Launcher>();
		Obj("LaserRight", drone, 1, 0, 0).AddComponent<ArcReactor_Launcher>();

		GameObject cam = Obj("MainCamera", null, 0, 20, -75);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<VELDEVIA_ProjectileFollow>();

		// The box is centred at y -1 and is 2 tall, so it spans y -2 to 0 and its top is at ground
		// level.
		GameObject floor = Obj("SegCollider", null, 0, -1, 0);
		floor.tag = "Segment";
		floor.AddComponent<BoxCollider>().size = new Vector3(200, 2, 200);
		floor.AddComponent<VELDEVIA_ProjectileSegCollider>().height = -1;

		Obj("SegmentManager").AddComponent<SegmentManager>();
		// Each of the four segments, Segment1 to Segment4, gets one fire asteroid, one ice
		// asteroid, a black hole and two portal pairs, all at the segment's origin apart from the
		// rotary pair.
		for (int i = 1; i <= 4; i++) {
			GameObject segment = Obj("Segment" + i);
			segment.AddComponent<VELDEVIA_Segment>();
			Asteroid<VELDEVIA_Asteroid_Fire>("FireAsteroid" + i, segment, bounce);
			Asteroid<VELDEVIA_Asteroid_Ice>("IceAsteroid" + i, segment, ice);
			GameObject hole = Body("BlackHole" + i, segment, 4f);
			// The black hole's sphere of radius 4 is a trigger, so it reports overlaps instead of
			// blocking.
			hole.GetComponent<SphereCollider>().isTrigger = true;
			hole.AddComponent<VELDEVIA_BlackHole>();
			Portals(Obj("PortalPair" + i, segment).AddComponent<VELDEVIA_PlatformPortalPair>());
			// The rotary pair sits 40 units up and gets a body but no collider, since its radius
			// is 0.
			Portals(Body("RotaryPair" + i, segment, 0f, 40f).AddComponent<VELDEVIA_PlatformPortalPair_Rotary>());
		}
	}

	static void Upgrade(string name, UpgradeType type, GameObject panel) {
		VELDEVIA_UpgradePanelControl control = Obj(name + "Upgrade", panel).AddComponent<VELDEVIA_UpgradePanelControl>();
		control.u_type = type;
		control.upgradeButton = Obj(name + "Button", control.gameObject).AddComponent<Button>();
		control.upgradeText = Label(name + "ButtonText", control.upgradeButton.gameObject, string.Empty);
		control.upgradeLevelSlider = Obj(name + "Level", control.gameObject).AddComponent<VELDEVIA_UpgradeLabelFromSlider>();
		control.upgradeLevelSlider.u_type = type;
		control.upgradeLevelSlider.slider = control.upgradeLevelSlider.gameObject.AddComponent<Slider>();
		// The level slider tops out at 3.
		control.upgradeLevelSlider.slider.maxValue = 3;
		control.upgradeLevelSlider.label = Label(name + "LevelText", control.upgradeLevelSlider.gameObject, string.Empty);
		control.upgradeTimerSlider = Obj(name + "Timer", control.gameObject).AddComponent<Slider>();
		// The timer label is made under the timer slider but is not stored on the panel control.
		Label(name + "TimerText", control.upgradeTimerSlider.gameObject, string.Empty);
	}

	/// <summary>
	/// An object with a still body and a sphere collider, when a radius is given, at a height y.
	/// </summary>
	static GameObject Body(string name, GameObject parent, float radius, float y = 0) {
		GameObject g = Obj(name, parent, 0, y);
		g.AddComponent<Rigidbody>().useGravity = false;
		// A radius of 0 or less leaves the body without a collider.
		if (radius > 0) {
			g.AddComponent<SphereCollider>().radius = radius;
		}
		return g;
	}

	static void Asteroid<T>(string name, GameObject segment, PhysicMaterial material) where T : VELDEVIA_Asteroid, new() {
		GameObject g = Body(name, segment, 3f);
		// Asteroids are radius-3 trigger spheres.
		g.GetComponent<SphereCollider>().isTrigger = true;
		g.AddComponent<Renderer>();
		T asteroid = g.AddComponent<T>();
		asteroid.PhysMat = material;
		asteroid.defParts = Obj(name + "Rock", g);
		asteroid.expParts = Obj(name + "Explosion", g);
	}

	static void Portals(VELDEVIA_PlatformPortalPair pair) {
		for (int i = 0; i < 2; i++) {
			// Portal 0 (`In`) sits at local (0, 10, -15) and portal 1 (`Out`) at (0, 35, 15).
			// Under the rotary pair at y 40 they land at world heights 50 and 75.
			GameObject portal = Obj(pair.gameObject.name + (i == 0 ? "In" : "Out"), pair.gameObject, 0, 10 + 25 * i, -15 + 30 * i);
			BoxCollider box = portal.AddComponent<BoxCollider>();
			box.isTrigger = true;
			// Each portal is a thin 10 × 10 × 2 trigger box.
			box.size = new Vector3(10, 10, 2);
			portal.AddComponent<VELDEVIA_PlatformPortal>();
		}
	}
}
