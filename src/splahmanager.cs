/*
 * On start, triggers n's LoadLevelOnClick when the tutorial pref is 1, otherwise t's, and saves
 * the current time.
 */
using UnityEngine;

public class splahmanager : MonoBehaviour {

public GameObject n;
public GameObject t;
	// Use this for initialization
	void Start () {
		// A missing pref reads as 0, so the first run takes the t branch.
		if (PlayerPrefs.GetInt("tutorial") == 1) {
			n.GetComponent("LoadLevelOnClick").SendMessage("start");
		} else {
			t.GetComponent("LoadLevelOnClick").SendMessage("start");
			PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());

		}
	}
	
}
