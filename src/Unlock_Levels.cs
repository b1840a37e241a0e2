/*
 * On every Awake, raises saved UnlockedLevel by 210 (1+2+…+20).
 */
using UnityEngine;

public class Unlock_Levels : MonoBehaviour {
	void Awake(){
		for (int i = 1; i <= 20; i++) { PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel")+i);}		
	}
}
