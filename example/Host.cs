// The host's part, which Unity plays for the game: it starts at the splash, builds each scene when
// it loads (Scenes.cs), runs 60 frames a second of game time, turns typed lines into button presses
// and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	public const float FrameTime = 1f / 60;
	/// <summary>The object that carries the scene's UI manager: buttons send their OnClick to it.</summary>
	public static GameObject manager;
	public static Slider[] sliders;
	static bool loaded;

	static Host() {
		SceneManager.sceneLoaded += (scene, mode) => {
			Scenes.Build(scene.name);
			loaded = true;
		};
	}

	public static void Main() {
		Start();
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			Do(line);
			Console.Write(Screen());
		}
	}

	public static void Start() {
		SceneManager.LoadScene("splash");
		Frame();
	}

	/// <summary>A button's method name, "music 0.4" or "sound 0.4" for a slider, or "wait 5" for seconds of play; then a frame.</summary>
	public static void Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait") {
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
		} else if (words.Length == 2 && (words[0] == "music" || words[0] == "sound")) {
			sliders[words[0] == "music" ? 0 : 1].value = float.Parse(words[1], CultureInfo.InvariantCulture);
			manager.SendMessage(words[0] == "music" ? "MusicOnOff" : "SoundOnOff");
		} else if (words.Length == 1) {
			manager.SendMessage(words[0]);
		}
		Frame();
	}

	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) {
			Frame();
		}
	}

	/// <summary>One frame, and another wherever it loaded a scene, so that the new scene has started.</summary>
	public static void Frame() {
		do {
			loaded = false;
			Engine.Frame(FrameTime);
		} while (loaded);
	}

	public static string Screen() {
		List<string> lines = new List<string> { "== " + SceneManager.GetActiveScene().name + " ==" };
		List<string> canvases = new List<string>();
		foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>()) {
			if (canvas.enabled) canvases.Add(canvas.gameObject.name);
		}
		lines.Add("canvases: " + string.Join(", ", canvases));
		foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>()) {
			if (c is Text text && Visible(c)) lines.Add(c.gameObject.name + ": " + text.text);
			if (c is Image image && image.sprite != null && Visible(c)) lines.Add(c.gameObject.name + ": [" + image.sprite.name + "]");
		}
		return string.Join(Environment.NewLine, lines) + Environment.NewLine + Environment.NewLine;
	}

	/// <summary>Active, under no disabled canvas, and under no popup whose Animator has not slid it "out".</summary>
	static bool Visible(Component c) {
		if (!c.gameObject.activeInHierarchy) return false;
		for (Transform t = c.transform; t != null; t = t.parent) {
			Canvas canvas = t.gameObject.GetComponent<Canvas>();
			Animator popup = t.gameObject.GetComponent<Animator>();
			if ((canvas != null && !canvas.enabled) || (popup != null && !popup.GetBool("out"))) return false;
		}
		return true;
	}
}
