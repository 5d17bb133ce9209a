using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Starts the game as the program in example/ does, from a known PlayerPrefs state.</summary>
static class Play {

	public static string Scene => SceneManager.GetActiveScene().name;

	public static T Manager<T>() => Host.manager.GetComponent<T>();

	/// <summary>The first launch: the splash, then the tutorial.</summary>
	public static void FirstLaunch() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Host.Start();
	}

	/// <summary>A later launch, to the menu: the tutorial done and the last ad reward (or first launch) minutes ago.</summary>
	public static uimanagerMainmenu Menu(double minutesSinceReward = 60, params (string key, int value)[] prefs) {
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("tutorial", 1);
		PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-minutesSinceReward).ToBinary().ToString());
		foreach (var pref in prefs) {
			PlayerPrefs.SetInt(pref.key, pref.value);
		}
		Time.timeScale = 1f;
		Host.Start();
		return Manager<uimanagerMainmenu>();
	}

	/// <summary>The menu, then the level launcher's button: the battle.</summary>
	public static uimanager Battle(string launcher) {
		Menu();
		Host.Do(launcher);
		return Manager<uimanager>();
	}
}
