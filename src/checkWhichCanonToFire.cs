/*
 * Each frame casts a 100-unit ray along world left or right and checks whether it hits a collider
 * tagged player. The direction is fixed in Start by whether the parent is named "Left Side", and
 * the last ray is drawn in red as a gizmo.
 */
using UnityEngine;
using UnityEngine.AI;
public class checkWhichCanonToFire : MonoBehaviour {

	Ray landingray;
	bool left;
	bool right;
	// Use this for initialization
	void Start () {
		if (transform.parent.gameObject.name == "Left Side") {
			left = true;
		} else {
		
			right = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		if (left) {
		landingray = new Ray (transform.position, Vector3.left);
		if (Physics.Raycast (landingray,out hit, 100)) {
			if (hit.collider.tag == "player") {
					
				}
			}
		}
		if (right) {
			landingray = new Ray (transform.position, Vector3.right);
			if (Physics.Raycast (landingray,out hit, 100)) {
				if (hit.collider.tag == "player") {
				}
			}
		}
	}

	void OnDrawGizmos() {
		Gizmos.color = Color.red;
		Gizmos.DrawRay(landingray);
	}
}
