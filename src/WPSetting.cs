/*
 * At start, drops each child waypoint straight down onto ground tagged "Environment", keeping its
 * x and z.
 */
using UnityEngine;

public class WPSetting : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < transform. childCount; i ++) {
			// Casting from the child's own position means a child below the ground finds nothing
			// and stays put.
			if (Physics.Raycast (transform.GetChild(i).position, Vector3.down, out hit, 10000)) {
				if (hit.collider.tag == "Environment") {
					transform.GetChild(i).position = new Vector3(transform.GetChild(i).position.x, hit.point.y, transform.GetChild(i).position.z);
				}
			}
		}
	
	}
}
