/*
 * While the car's Renderer is visible to any camera, prints its Camera.main viewport position each
 * frame.
 */
using UnityEngine;

public class Watch_Tower : MonoBehaviour {

	public GameObject car;
	Renderer stalking;

	void Start () {
		stalking = car.GetComponent<Renderer>();
	}

	void Update(){
		if (stalking.isVisible) {
			Vector3 screen = Camera.main.WorldToViewportPoint(car.transform.position);
			print("I am visible" + screen);
		}
	}
}
