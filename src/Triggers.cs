/*
 * Marks a play area for the player: entering it stops the countdown, warning, message and this
 * object's sound and lets the cripol_o and cripol_t vehicles follow their waypoints again. Leaving
 * does the reverse, records "Zone" as the GameOver value and halts those vehicles. It needs an
 * AudioSource here and a contDownTimer on countDown.
 */
using UnityEngine;

public class Triggers : MonoBehaviour{	
	public GameObject countDown;
	public GameObject warning;
	public GameObject messaage;
	public GameObject[] cripol_o;
	public GameObject[] cripol_t;
	
	public void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			PlayerPrefs.SetString("GameOver", "None");
			countDown.gameObject.SetActive(false);			
			// Resetting to 10 while hidden means the timer holds 10 seconds when the next exit
			// shows the countdown again.
			countDown.gameObject.GetComponent<contDownTimer>().seconds = 10;
			gameObject.GetComponent<AudioSource>().Stop();

			warning.SetActive(false);
			messaage.SetActive(false);

			for (int i = 0; i < cripol_o.Length; i++) {
				cripol_o[i].GetComponent<Waypoints>().enabled = true;
			}

			for (int i = 0; i < cripol_t.Length; i++) {
				cripol_t[i].GetComponent<Waypoints_Ultay>().enabled = true;
			}

		}		
	}

	public void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Player") {
			PlayerPrefs.SetString("GameOver", "Zone");
			countDown.gameObject.SetActive(true);			
			gameObject.GetComponent<AudioSource>().Play();

			warning.SetActive(true);
			messaage.SetActive(true);

			//Crims stop moving
			for (int i = 0; i < cripol_o.Length; i++) {
				// Disabling the mover components freezes these vehicles until the player enters
				// the trigger again.
				cripol_o[i].GetComponent<Waypoints>().enabled = false;
			}

			for (int i = 0; i < cripol_t.Length; i++) {
				cripol_t[i].GetComponent<Waypoints_Ultay>().enabled = false;
			}
		}		
	}
}
