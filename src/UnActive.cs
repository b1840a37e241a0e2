/*
 * Empty MonoBehaviour whose Start and Update do nothing; attaching it changes nothing.
 */
using UnityEngine;

public class UnActive : MonoBehaviour {

	private void Start () {

	}
	
	private void Update () {
	
	}
}
