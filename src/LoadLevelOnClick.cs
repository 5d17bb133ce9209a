/*
 * Loads the scene named by levelName when start runs, through a SendMessage call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevelOnClick : MonoBehaviour {
	public string levelName;
	public void start () {
		// SendMessage reaches private methods, so LoadNextLevel below runs on this GameObject.
		gameObject.SendMessage("LoadNextLevel");
	}
	void LoadNextLevel () {
		SceneManager.LoadScene(levelName);
	}
}
