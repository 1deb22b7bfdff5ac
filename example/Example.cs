// The one short example for the helper components that no scene of the game holds: it starts the
// engine as the host does, puts each helper on an object as a scene would, drives them with the
// host's own commands and prints what each one changed.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public static void Main() {
		Program.Start();
		Program.Command("frames 2");
		Build();
		Run("Label", () => Get<Text>("Label").text, "send Label UpdateLabel 0.456", "send Label AppendText !");
		Run("Painted", () => Get<Renderer>("Painted").material.color, "send Painted SetRed 0.25");
		Run("Painted", () => Get<Renderer>("Painted").material.color, "click Painted");
		Run("Lamp", () => Get<Light>("Lamp").color, "send Lamp SetBlue 0.5");
		Run("Lamp", () => Get<Light>("Lamp").color, "click Lamp");
		Run("Prism focus", () => Get<Image>("Prism").material.GetFloat("_Focus"), "frames 30");
		Run("Toggled, Prism focus", () => Program.Find("Toggled").activeSelf + ", " + Get<Image>("Prism").material.GetFloat("_Focus"),
			"set Toggle false", "send Toggled OnToggle Toggle");
		Run("Spinner, Window", () => Program.Find("Spinner").transform.localEulerAngles + ", " + Program.Find("Window").transform.localEulerAngles,
			"click 1024 768", "frames 60");
		Run("Pushed", () => Get<Rigidbody>("Pushed").velocity, "frames 29");
		Run("Pushed", () => Get<Rigidbody>("Pushed").velocity, "frames 2");
		Run("Scene, Pushed kept", () => Application.loadedLevelName + ", " + (Program.Find("Pushed") != null), "send Loader OnClickEvent", "frames 1");
	}

	/// <summary>
	/// The helpers on objects, as a scene would hold them.
	/// </summary>
	static void Build() {
		GameObject label = new GameObject("Label");
		label.AddComponent<ShowSliderValue>();
		label.AddComponent<AppendCharacter>().text = label.AddComponent<Text>();
		new GameObject("Toggle").AddComponent<Toggle>().isOn = true;
		GameObject toggled = new GameObject("Toggled");
		toggled.AddComponent<ToggledObject>();
		GameObject prism = new GameObject("Prism");
		prism.transform.parent = toggled.transform;
		prism.AddComponent<Image>().material.SetFloat("_Focus", 7f);
		prism.AddComponent<PrismEffect>();
		GameObject painted = new GameObject("Painted");
		painted.AddComponent<Renderer>().material = new Material();
		painted.AddComponent<ChangeColor>();
		GameObject lamp = new GameObject("Lamp");
		lamp.AddComponent<Light>();
		lamp.AddComponent<ChangeColor>();
		lamp.AddComponent<IgnoreRaycast>();
		new GameObject("Spinner").AddComponent<Spin>();
		new GameObject("Window").AddComponent<TiltWindow>();
		GameObject pushed = new GameObject("Pushed");
		pushed.AddComponent<Rigidbody>().useGravity = false;
		pushed.AddComponent<TestForce>().testingForce = new Vector3(0, 0, 100);
		pushed.AddComponent<MakePersistent>();
		new GameObject("Loader").AddComponent<LoadNextLevel>();
	}

	static T Get<T>(string name) {
		return Program.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Types the commands as into the host, then prints what they changed.
	/// </summary>
	static void Run(string what, Func<object> changed, params string[] commands) {
		foreach (string command in commands) {
			Console.WriteLine("> " + command);
			Program.Command(command);
		}
		Console.WriteLine(what + ": " + changed());
	}
}
