using UnityEngine;

/// <summary>
/// Sits in the battle scene. The level launchers in uimanagerMainmenu set numbers before the scene
/// loads, and Start turns on ships 0 to numbers and turns off the rest, so numbers 2 means 3 enemy
/// ships.
/// </summary>
public class NUMBEROFSHIPSCONTROLLER : MonoBehaviour {

	public static int numbers;
	public GameObject[] ships;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < ships.Length; i++) {
			ships [i].SetActive (i <= numbers);
		}
	}
}
