using UnityEngine;

public class stickcontroller : MonoBehaviour {

Rect rec = new Rect (-25.00005f, -28.49999f, 64f, 64f);
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable() {
		
	}
}
