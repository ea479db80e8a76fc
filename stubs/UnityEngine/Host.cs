// Stand-in for the Unity engine (UnityEngine): the host's side of it. The scene's roots,
// the running MonoBehaviours and coroutines, the frame loop (Start once, then each frame:
// clock, Update, coroutines), the pointer that Input reads, and the lines printed of what
// a player would see or hear.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static readonly List<Transform> roots = new List<Transform>();
		private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool pointer_down;
		internal static Vector3 pointer;

		// Every line printed since the last Reset.
		public static readonly List<string> lines = new List<string>();
		public static TextWriter output = Console.Out;

		// A new, empty scene; PlayerPrefs kept in prefs_file.
		public static void Reset(string prefs_file) {
			roots.Clear();
			behaviours.Clear();
			started.Clear();
			coroutines.Clear();
			lines.Clear();
			pointer_down = false;
			pointer = Vector3.zero;
			Time.now = 0;
			Application.targetFrameRate = -1;
			PlayerPrefs.Load(prefs_file);
		}

		// A blank placeholder asset (not in the scene), as Resources.Load and the scene's prefab fields hand out.
		public static GameObject Placeholder(string name) {
			return new GameObject(name, true, false);
		}

		// The pointer in screen pixels (0,0 at the bottom left), as Input.mousePosition has it.
		public static void SetPointer(bool down, float x, float y) {
			pointer_down = down;
			pointer = new Vector3(x, y, 0);
		}

		public static void Frame() {
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (started.Add(b)) {
					Call(b, "Start", null);
				}
			}
			Time.now += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (started.Contains(b)) {
					Call(b, "Update", null);
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (coroutines.Contains(c) && !c.routine.MoveNext()) {
					coroutines.Remove(c);
				}
			}
		}

		internal static void Print(string line) {
			lines.Add(line);
			if (output != null) {
				output.WriteLine(line);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (routine.MoveNext()) {
				coroutines.Add(c);
			}
			return c;
		}

		internal static void Register(Component c) {
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				behaviours.Add(b);
			}
		}

		internal static void Forget(Component c) {
			behaviours.Remove(c as MonoBehaviour);
			coroutines.RemoveAll(r => r.owner == c);
		}

		// Calls a method of that name (any visibility) with no argument, or with value; false if there is none.
		internal static bool Call(Component target, string method, object value) {
			MethodInfo m;
			if (!methods.TryGetValue((target.GetType(), method), out m)) {
				m = Array.Find(target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
					f => f.Name == method && f.GetParameters().Length <= 1);
				methods[(target.GetType(), method)] = m;
			}
			if (m == null) {
				return false;
			}
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
			return true;
		}
	}
}
