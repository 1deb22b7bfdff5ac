// Stand-in for the Unity engine's services: Application (scene loads), Time, Input, Screen,
// PlayerPrefs, Debug, Camera, and the rendering components, which hold their fields and draw nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return loadedLevel < 0 ? string.Empty : Engine.scenes[loadedLevel].Key; }
		}

		public static int levelCount {
			get { return Engine.scenes.Count; }
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void LoadLevel(string name) {
			LoadLevel(IndexOf(name));
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { level = IndexOf(name) };
			Engine.loads.Add(op);
			return op;
		}

		static int IndexOf(string name) {
			return Engine.scenes.FindIndex(s => s.Key == name);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static readonly float deltaTime = 1f / 60f;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input {
		internal static bool clicked, down;
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// A tap at a screen point: the mouse button is down in the next frame only.
		/// </summary>
		public static void Click(Vector3 position) {
			mousePosition = position;
			clicked = true;
		}

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end) {
		}
	}

	/// <summary>
	/// Ints, floats and strings by key; kept in memory, or in a file once UseFile names one.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static void UseFile(string path) {
			file = path;
			prefs.Clear();
			if (File.Exists(path)) {
				foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t'))) {
					prefs[p[1]] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
				}
			}
		}

		static T Get<T>(string key, T missing) {
			object v;
			return prefs.TryGetValue(key, out v) && v is T ? (T)v : missing;
		}

		static void Set(string key, object value) {
			prefs[key] = value;
			if (file != null) {
				File.WriteAllLines(file, prefs.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}",
					p.Value is int ? "i" : p.Value is float ? "f" : "s", p.Key, p.Value)));
			}
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, string.Empty); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		public static void DeleteAll() {
			prefs.Clear();
			if (file != null) {
				File.Delete(file);
			}
		}
	}

	/// <summary>
	/// A perspective camera with a vertical field of view of 60 degrees over the Screen.
	/// </summary>
	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				GameObject g = Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		float Tan {
			get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		}

		float Aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(0.5f + l.x / (l.z * Tan * Aspect) / 2, 0.5f + l.y / (l.z * Tan) / 2, l.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 d = new Vector3((p.x / Screen.width - 0.5f) * 2 * Tan * Aspect, (p.y / Screen.height - 0.5f) * 2 * Tan, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public float GetFloat(string name) {
			float f;
			return floats.TryGetValue(name, out f) ? f : 0f;
		}

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class SkinnedMeshRenderer : Renderer {
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
	}

	public enum TextureFormat {
		RGB24
	}

	/// <summary>
	/// A texture of a size and no pixels: there is no renderer to read them from.
	/// </summary>
	public class Texture2D : Object {
		public int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}
	}
}
