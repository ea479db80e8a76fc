// The host's part of the game, as Unity's scene and player would do it: builds the scene the
// scripts look up by name, then runs frames and reads lines from standard input:
//   tap X Y   a touch at canvas point X,Y (0,0 top left, 480 x 720): pressed one frame, then released
//   wait S    S seconds of frames
// Options: --server URL (default: the stand-in in stubs/server), --seed N, --prefs FILE.
using System;
using System.IO;
using System.Reflection;
using GraphicsUTIL;
using UnityEngine;

public static class Example {
	public static readonly string default_server = new Uri(Path.Combine(AppContext.BaseDirectory, "server") + "/").AbsoluteUri;

	// The scene: the objects the scripts find by name, with their inspector fields filled.
	public static void BuildScene(string server, int? seed, string prefs_file) {
		Host.Reset(prefs_file);
		if (seed != null) {
			UnityEngine.Random.InitState(seed.Value);
		}
		// a fresh start of the app: the game's statics as a new process has them
		GameData.ServerData.server_url = server;
		GraphicsManager.banner_load_flag = false;
		GraphicsManager.LoadCount = 0;

		new GameObject("Main Camera").AddComponent<Camera>();

		DP_main main = new GameObject("DP_main").AddComponent<DP_main>();
		main.scene_prefab = Host.Placeholder("scene_prefab");
		main.scene_prefab_2 = Host.Placeholder("scene_prefab_2");

		GameObject util = new GameObject("DP_util");
		util.AddComponent<DP_util>();
		DP_graphic_util graphic = util.AddComponent<DP_graphic_util>();
		graphic.Sprite_prefab = Host.Placeholder("Sprite_prefab");
		graphic.Text3D_prefab = Host.Placeholder("Text3D_prefab");
		graphic.Emblem_prefab = Host.Placeholder("Emblem_prefab");
		graphic.font_material = new Material { name = "font_material" };

		new GameObject("DPS_Title").AddComponent<DPS_Title>();
		new GameObject("DPS_GameMain").AddComponent<DPS_GameMain>();

		AddSound<HF_soundutil>("HF_soundutil");
		AddSound<HF_soundbox>("HF_soundbox");
	}

	// An object with an AudioSource and the script, each AudioClip field a blank clip of its name.
	private static void AddSound<T>(string name) where T : MonoBehaviour, new() {
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		T sound = go.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(sound, new AudioClip { name = field.Name });
			}
		}
	}

	public static void Tap(float x, float y) {
		Host.SetPointer(true, x, Screen.height - y);
		Host.Frame();
		Host.SetPointer(false, x, Screen.height - y);
		Host.Frame();
	}

	// Frames until the game's clock has moved on by S seconds.
	public static void Wait(float seconds) {
		double end = Time.time + seconds - 0.001;
		while (Time.time < end) {
			Host.Frame();
		}
	}

	public static int Main(string[] args) {
		string server = default_server;
		int? seed = null;
		string prefs = "playerprefs.txt";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			switch (args[i]) {
			case "--server": server = args[i + 1]; break;
			case "--seed": seed = int.Parse(args[i + 1]); break;
			case "--prefs": prefs = args[i + 1]; break;
			default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		BuildScene(server, seed, prefs);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "tap") {
				Tap(float.Parse(words[1]), float.Parse(words[2]));
			} else if (words.Length == 2 && words[0] == "wait") {
				Wait(float.Parse(words[1]));
			} else if (words.Length != 0) {
				Console.Error.WriteLine("unknown line: " + line);
			}
		}
		return 0;
	}
}
