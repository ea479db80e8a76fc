// Stand-in for the Unity engine (UnityEngine): its services — the clock, the 480 x 720
// screen, input from the host's pointer, PlayerPrefs kept in a file, Random, Debug,
// Application, Resources (blank placeholders) and WWW (file:// and http:// fetches).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public static class Time {
		internal static double now;
		// The game's clock: the host advances it one frame at a time.
		public static float time { get { return (float)now; } }
	}

	public static class Screen {
		public static readonly int width = 480;
		public static readonly int height = 720;
	}

	public struct Touch {
		public Vector2 position;
	}

	// No touches here: the host's pointer stands in as the mouse.
	public static class Input {
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Vector3 mousePosition { get { return Host.pointer; } }
		public static bool GetButton(string buttonName) { return buttonName == "Fire1" && Host.pointer_down; }
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		private static string file;

		internal static void Load(string path) {
			file = path;
			values.Clear();
			if (file != null && File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					int eq = line.LastIndexOf('=');
					values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			}
		}

		public static int GetInt(string key) {
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
			if (file != null) {
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> pair in values) {
					lines.Add(pair.Key + "=" + pair.Value);
				}
				File.WriteAllLines(file, lines);
			}
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Host.Print(message.ToString()); }
	}

	public static class Application {
		public static int targetFrameRate = -1;
		public static void OpenURL(string url) { Host.Print("open " + url); }
	}

	public static class Resources {
		// The prefabs and art are not here: a blank placeholder named by the path.
		public static Object Load(string path) {
			Host.Print("load " + path);
			return Host.Placeholder(path.Substring(path.LastIndexOf('/') + 1));
		}
	}

	// Fetches at once, so the answer is there when the constructor returns.
	public class WWW {
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly string url;
		private readonly byte[] bytes;
		public readonly string error;
		public bool isDone { get { return true; } }

		public WWW(string url) {
			this.url = url;
			try {
				Uri uri = new Uri(url);
				if (uri.IsFile) {
					bytes = File.ReadAllBytes(uri.LocalPath);
				} else {
					bytes = client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
				}
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string text { get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); } }
		// Named by the file; the image itself is not decoded here.
		public Texture2D texture { get { return new Texture2D { name = url.Substring(url.LastIndexOf('/') + 1) }; } }
	}
}
