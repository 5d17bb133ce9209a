using UnityEngine;

public class LoadLevelOnClick : MonoBehaviour {
	public void start () {
		// Calls LoadNextLevel on every script on this object; errors if none has it.
		gameObject.SendMessage("LoadNextLevel");
	}
}
