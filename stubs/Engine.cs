// Stand-in for the Unity engine's player loop: the registered scenes and their loads, the object
// lifecycle (Awake, OnEnable, Start, Update, OnDisable), coroutines and the frame step. The host
// registers the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		internal static int pendingLevel = -1;
		internal static int frameCount;

		public static void AddScene(string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>
		/// Empties the world: objects, scenes, coroutines, time and input.
		/// </summary>
		public static void Reset() {
			Objects.Clear();
			scenes.Clear();
			loads.Clear();
			routines.Clear();
			Physics.contacts.Clear();
			pendingLevel = -1;
			frameCount = 0;
			Time.time = 0;
			Application.loadedLevel = -1;
			Input.mousePosition = Vector3.zero;
			Input.clicked = Input.down = false;
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes what it made.
		/// </summary>
		public static void Load(int index) {
			foreach (GameObject g in Objects.ToArray()) {
				if (!Root(g).persistent) {
					g.destroyed = true;
				}
			}
			Objects.RemoveAll(g => g.destroyed);
			Physics.contacts.Clear();
			int first = Objects.Count;
			Application.loadedLevel = index;
			Console.WriteLine("Scene: " + scenes[index].Key);
			loading = true;
			scenes[index].Value();
			loading = false;
			foreach (GameObject g in Objects.Skip(first).ToArray()) {
				if (g.transform.parent == null) {
					Walk(g, true);
				}
			}
		}

		static GameObject Root(GameObject g) {
			return g.transform.parent == null ? g : Root(g.transform.parent.gameObject);
		}

		public static void Frame() {
			Time.time = frameCount * Time.deltaTime;
			Input.down = Input.clicked;
			Input.clicked = false;
			foreach (MonoBehaviour b in Live()) {
				if (!b.started && IsLive(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Physics.Step();
			foreach (MonoBehaviour b in Live()) {
				if (b.started && IsLive(b)) {
					Call(b, "Update");
				}
			}
			Resume(false);
			Resume(true);
			foreach (AsyncOperation op in loads.ToArray()) {
				if (op.progress >= 0.9f && op.allowSceneActivation) {
					loads.Remove(op);
					pendingLevel = op.level;
					op.progress = 1f;
					op.isDone = true;
				} else {
					op.progress = Math.Min(0.9f, op.progress + 0.25f);
				}
			}
			Input.down = false;
			frameCount++;
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		static bool IsLive(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static MonoBehaviour[] Live() {
			return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToArray();
		}

		internal static void Wake(MonoBehaviour b) {
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy) {
				Call(b, "OnEnable");
			}
		}

		/// <summary>
		/// Sends Awake (the first time) and OnEnable, or OnDisable, through an object and its active children.
		/// </summary>
		internal static void Walk(GameObject g, bool enable) {
			if (!g.activeSelf) {
				return;
			}
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) {
				if (enable) {
					Wake(b);
				} else if (b.enabled && b.awoken) {
					Call(b, "OnDisable");
				}
			}
			foreach (Transform c in g.transform.children.ToArray()) {
				Walk(c.gameObject, enable);
			}
		}

		internal static bool Send(GameObject g, string name, object value) {
			object[] args = value == null ? new object[0] : new[] { value };
			bool received = false;
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) {
				received |= Call(b, name, args);
			}
			return received;
		}

		/// <summary>
		/// Invokes a method by name, public or not, that takes as many arguments as given.
		/// </summary>
		internal static bool Call(Component c, string name, params object[] args) {
			string key = c.GetType().FullName + "." + name + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = c.GetType(); m == null && t != null; t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				}
				methods[key] = m;
			}
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(c, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine("Exception: " + e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// Runs a coroutine to its next yield and files it under what it waits for.
		/// </summary>
		internal static void Step(Coroutine c) {
			routines.Remove(c);
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e);
				more = false;
			}
			if (!more) {
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			WaitForSeconds w = c.wait as WaitForSeconds;
			if (w != null) {
				c.until = Time.time + w.seconds;
			}
			routines.Add(c);
		}

		static void Resume(bool endOfFrame) {
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.owner.gameObject.activeInHierarchy) {
					routines.Remove(c);
				} else if ((c.wait is WaitForEndOfFrame) != endOfFrame) {
				} else if (c.wait is WaitForSeconds ? Time.time >= c.until
					: c.wait is AsyncOperation ? ((AsyncOperation)c.wait).isDone
					: endOfFrame || c.frame < frameCount) {
					Step(c);
				}
			}
		}
	}
}
