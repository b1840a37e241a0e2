/*
 * Walks the same kind of path as Waypoints but in reverse: Awake starts the index at the last
 * child of next0 and each path trigger lowers it, so the vehicle steers from the path's end toward
 * child 0. Reaching index 0 shows the escape object, plays its sound and three seconds later loads
 * the game-over scene. Braking on a "Collider"-tagged raycast hit, the pausemenu wait and the
 * rivalsteer writes work as in the forward version.
 */
using UnityEngine;

public class Waypoints_Ultay : MonoBehaviour {
	
	int pathCounter;
	public int waypoint;
	public float speed = 2f;
	
	Transform target;
	public Transform next0, next, next1;
	
	public Transform[] wheelCollders;
	public float brake;
	
	public Quaternion rotation;
	public Transform temp;
	
	
	float inc = 0.3f;
	
	public GameObject[] signals;
	
	public Transform[] uiSprites;
	
	public GameObject[] platformObjects;
	
	public bool gameover;
	
	GameObject score;
	
	public Transform[] controls;
	
	RaycastHit hit;
	
	public Vector3 fwd;
	
	public GameObject crimnalEscaped;
	
	
	void Awake(){
		target = next0;
		
		PlayerPrefs.SetFloat("speed", 0);
		
		//Should be at the last waypoint (for reverse movement)
		waypoint = target.childCount - 1;
	}
	
	
	// Use this for initialization
	void Start () {
		
		//Set Game Counter to -1
		PlayerPrefs.SetInt("gameC", -1);
		
		//Set the 2 Legged Crimnals to 0
		PlayerPrefs.SetInt("menCount", 0);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		
		//Reverse movement now
		if (waypoint != 0) {
			
			fwd = transform.TransformDirection(transform.forward);
			// The child at the current index is the steering target; with 5 children the vehicle
			// aims at 4, then 3, 2 and 1.
			temp = target.GetChild(waypoint).transform;
			
			// The ray starts 0.3 units above the pivot and reaches 500 units forward; a "Collider"
			// hit brakes instead of moving.
			if (Physics.Raycast (transform.position + Vector3.up * inc, transform.forward, out hit, 500)) {
				
				Debug.DrawLine (transform.position + Vector3.up * inc, hit.point, Color.blue);
				
				if (hit.collider.tag == "Collider") {
					Debug.Log (hit.collider.gameObject.name);
					move (false);
				} else {
					if (PlayerPrefs.GetInt ("pausemenu") == 0) {
						move (true);
					}
				}
			}
			else
			{
				if (PlayerPrefs.GetInt ("pausemenu") == 0) {
					move (true);
				}
			}
		}	
		else
		{
			
			//when the crim reaches the end play sound and then go to the menu
			if(!gameover){
				crimnalEscaped.SetActive(true);
				crimnalEscaped.GetComponent<AudioSource>().Play();
				Invoke("Message", 3);
				// Setting the flag keeps the sound and delayed Message from repeating each frame
				// once index 0 is reached.
				gameover = true;
			}
		}
	}
	
	public void Message(){
		
		// Requires an Explosion_Manager on this object; its timer seconds are stored as Time for
		// the game-over scene.
		PlayerPrefs.SetInt("Time", gameObject.GetComponent<Explosion_Manager>().tm.seconds);
		PlayerPrefs.SetString("GameOver", "Crash");
		Application.LoadLevel("Game Over");
	}
	
	void OnCollisionEnter(Collision col)
	{
	}
	
	void OnTriggerExit(Collider col)
	{
		if (col.GetComponent<Collider>().tag == "indi") {
		}
		
		if (col.GetComponent<Collider>().tag == "sign") {
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Entering child 0's trigger jumps the index to 0, which LateUpdate treats as the end of
		// the path.
		if(col.GetComponent<Collider>().gameObject == target.GetChild(0).gameObject)
		{
			pathCounter++;
			waypoint = 0;
		}
		else if(col.GetComponent<Collider>().tag != "indi" && col.GetComponent<Collider>().tag != "sign")
		{
			if(col.GetComponent<Collider>().tag == "right")
			{
				PlayerPrefs.SetFloat("rivalsteer",1);
			}
			else if(col.GetComponent<Collider>().tag == "left")
			{
				PlayerPrefs.SetFloat("rivalsteer",-1);
			}
			
			else if(col.GetComponent<Collider>().tag == "straight")
			{
				PlayerPrefs.SetFloat("rivalsteer",0);
			}
			// Any other trigger not tagged indi or sign lowers the index by one, whether or not it
			// belongs to this path.
			waypoint--;
		}
	}
	
	void move(bool move)
	{
		if (move) {
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			// Slerp by deltaTime*2 turns about 3% of the remaining angle per frame at 60 fps
			// before moving forward.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * 2);
			transform.Translate (0, 0, speed * Time.deltaTime);
		} else {
			// Brake torque is four times the mass, e.g. 2000 for mass 500, applied to the first
			// three wheel colliders.
			brake = this.GetComponent<Rigidbody>().mass*4;
			this.GetComponent<Rigidbody>().drag = 5;
			
			wheelCollders[0].GetComponent<WheelCollider>().brakeTorque = brake;
			wheelCollders[1].GetComponent<WheelCollider>().brakeTorque = brake;
			wheelCollders[2].GetComponent<WheelCollider>().brakeTorque = brake;
		}
	}
}
