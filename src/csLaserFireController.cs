/*
 * Drives laser components from one key: while AttackKey (A by default) is held, each continuous
 * laser gets barrel recoil and LaserFireLoop set, and each reflecting laser gets isLaserFire set.
 * Releasing the key clears both flags on the next Update.
 */
using UnityEngine;

public class csLaserFireController : csFunctionGroup
{
	public csLaser_ContinueFiring[] ContinueLaser;  
	public csLaser_MirrorReflect[] ReflectLaser;    

	public KeyCode AttackKey = KeyCode.A;    
	
	void Awake ()
	{
		// The inherited csFunctionGroup method receives the attack key in Awake, before any Update
		// runs.
		BarrelRotateKeyInput (AttackKey);
	}
	
	void Update ()
	{		
		if (ContinueLaser.Length > 0) {
			for (int i=0; i<ContinueLaser.Length; i++) { 
				if (Input.GetKey (AttackKey)) {
					// Recoil is requested with the laser's index on every frame the key stays
					// held.
					BarrelRecoil (i);                        
					ContinueLaser [i].LaserFireLoop = true;
				} else {
					ContinueLaser [i].LaserFireLoop = false;                        
				}        
			}
		}        
		
		if (ReflectLaser.Length > 0) {
			for (int i=0; i<ReflectLaser.Length; i++) { 
				if (Input.GetKey (AttackKey)) {
					ReflectLaser [i].isLaserFire = true;
				} else {
					ReflectLaser [i].isLaserFire = false;
				}
			}
		}    
	}      
}
