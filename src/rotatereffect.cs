using UnityEngine;

public class rotatereffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 15 degrees per second about local Z, whatever the frame rate.
		transform.Rotate (0f, 0f, 15f * Time.deltaTime,Space.Self);
	}
}
