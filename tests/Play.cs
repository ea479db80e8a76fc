// Plays the game through the example's scene, as a player would, and reads what it shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test shares this static state and Host's, which is why the assembly turns off test
/// parallelization.
/// </summary>
public static class Play {
	public static string prefs;
	private static int mark;

	// Starts the game on a fresh scene, with these stages already cleared.
	public static void Start(string server = null, params int[] cleared) {
		// A new temp file keeps one test's saved clears out of the next.
		prefs = Path.GetTempFileName();
		File.WriteAllLines(prefs, cleared.Select(n => "_stage" + n + "_clear=1"));
		Example.BuildScene(server ?? Example.default_server, 1, prefs);
		Host.output = null;
	}

	// An address where nothing answers.
	public static string Offline() {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return "http://127.0.0.1:" + port + "/";
	}

	public static void ToMenu(string server = null, params int[] cleared) {
		Start(server, cleared);
		Example.Wait(9);
	}

	public static void Tap(float x, float y, float wait = 0.3f) {
		Example.Tap(x, y);
		Example.Wait(wait);
	}

	// The lines printed since the last call.
	public static List<string> Printed() {
		// Calling this also discards output, so a later call sees only what follows.
		List<string> lines = Host.lines.Skip(mark).ToList();
		mark = Host.lines.Count;
		return lines;
	}

	public static Vector3 Title(string path) {
		return GameObject.Find("DPS_Title").transform.Find("scene_object/PageScroll/" + path).localPosition;
	}

	public static Transform Game(string path) {
		return GameObject.Find("DPS_GameMain").transform.Find("scene_object/PageScroll/" + path);
	}

	public static bool AtMenu() { return Title("area_1").x == 0; }
	public static bool AtStageSelect() { return Title("area_2").x == 800; }

	// From the menu: START, then the stage, until its cards are shown and turned down. The deal's faces.
	public static string[] StartStage(int stage) {
		// START is at (247, 398). The stage buttons are 60 apart from y 108, so stage 1 is at 108,
		// stage 2 at 168 and stage 3 at 228.
		Tap(247, 398, 1);
		Printed();
		Tap(250, 108 + 60 * (stage - 1));
		// 600 waits of 0.1 s allow 60 s of game time.
		for (int i = 0; i < 600 && !CardsDown(); i++) {
			Example.Wait(0.1f);
		}
		Assert.True(CardsDown());
		Example.Wait(0.5f); // the turn ends after the face is hidden
		// "load Prefab/" is 12 characters, so this keeps faces such as "C53".
		return Printed().Where(l => l.StartsWith("load Prefab/C")).Select(l => l.Substring(12)).ToArray();
	}

	public static bool CardsDown() {
		// The scene_object check comes first: before the game scene exists, Game gives null and
		// Face would throw.
		return GameObject.Find("DPS_GameMain").transform.Find("scene_object") != null && Enumerable.Range(0, 24).All(n => Face(n) == -2);
	}

	// The z of card n's face marks: 3 face up, -2 face down.
	public static float Face(int n) {
		return Game("card" + n.ToString("00") + "/turn07/mark").localPosition.z;
	}

	public static void TapCard(int n, float wait = 0.3f) {
		// Cards are in 6 columns 74 apart and rows 98 apart. For example, card 7 is tapped at
		// (128, 307).
		Tap(54 + 74 * (n % 6), 209 + 98 * (n / 6), wait);
	}

	// What pairs with what: the number for C01..C52, else the special card.
	public static string Kind(string face) {
		int n = int.Parse(face.Substring(1));
		// Four faces share each number. C01 to C04 give "number0", and C52 gives (51 / 4) =
		// "number12". C53 to C56 are four-leaf, C57 to C60 star, and above that joker.
		return n <= 52 ? "number" + (n - 1) / 4 : n <= 56 ? "yotuba" : n <= 60 ? "star" : "joker";
	}

	public static int[] Pair(string[] deal, string kind) {
		return Enumerable.Range(0, 24).Where(n => Kind(deal[n]) == kind).Take(2).ToArray();
	}

	public static int[] WrongPair(string[] deal) {
		int a = Enumerable.Range(0, 24).First(n => Kind(deal[n]).StartsWith("number"));
		// The second card has a different number, so the two never pair.
		return new[] { a, Enumerable.Range(0, 24).First(n => Kind(deal[n]).StartsWith("number") && Kind(deal[n]) != Kind(deal[a])) };
	}
}
