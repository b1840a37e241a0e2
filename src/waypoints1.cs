/*
 * Drives an object along three waypoint paths, stored as children of next0, next and next1 and
 * visited in that order. Each LateUpdate turns toward and moves to the current child, unless a
 * forward raycast hits a "Collider"-tagged object or "pausemenu" is nonzero. Trigger entries
 * advance the waypoint index and record a steering hint in PlayerPrefs. Reaching a path's last
 * child switches to the next path.
 */
using UnityEngine;

public class waypoints1 : MonoBehaviour
{
	int pathCounter;
	public float speed = 2;	
	public int waypoint;
	Transform target;
	public Transform next0;
	public Transform next;
	public Transform next1;
	public float brake;
	public Quaternion rotation;
	public Transform temp;

	public GameObject[] signals;
	public Transform[] uiSprites;
	public GameObject[] platformObjects;
	GameObject score;
	public Transform[] controls;

	RaycastHit hit ;

	float inc =0.3f;

	public Vector3 fwd ;



	void Awake()
	{
		target=next0;
		PlayerPrefs.SetFloat("speed",0);
	}

	void Start()
	{
		PlayerPrefs.SetString("GameOver","0000");
		PlayerPrefs.SetInt("gameC",-1);
		PlayerPrefs.SetInt("menCount",0);
	}

	void LateUpdate()
	{
		fwd = transform.TransformDirection(transform.forward);
		// waypoint must stay below target.childCount; reaching the last child resets it to 0.
		temp = target.GetChild (waypoint).transform;
		// The ray starts 0.3 units above the pivot and reaches up to 500 units ahead.
		if (Physics.Raycast (transform.position+Vector3.up*inc, transform.forward, out hit,500.0f)) 
		{
			if (hit.collider.tag == "Collider") {
				Debug.Log(hit.collider.gameObject.name);
				move(false);
			}
			else
			{
				if(PlayerPrefs.GetInt("pausemenu")==0)
				move(true);
				else
				{}
			}
		} 
		else
		{
			if(PlayerPrefs.GetInt("pausemenu")==0)
			move(true);
			else
			{}
		}
	}

	void OnCollisionEnter(Collision col)
	{
	}

	void OnTriggerExit(Collider col)
	{
		if (col.GetComponent<Collider>().tag=="indi") 
		{
		}
		if (col.GetComponent<Collider>().tag=="sign") 
		{
		}
	}

	void OnTriggerEnter(Collider col)
	{
		// The last child marks the path's end, so it switches path instead of advancing waypoint.
		if(col.GetComponent<Collider>().gameObject ==target.GetChild(target.childCount-1).gameObject)
		{
			pathCounter++;
			// For example, the first end reached selects next, the second next1, and the third
			// returns to next0 with the counter at 0.
			if (pathCounter == 1)
			{
				target=next;
			}
			else if (pathCounter==2)
			{
				target=next1;
			}
			else 
			{
				target=next0;
				PlayerPrefs.SetInt ("point", 0);
				pathCounter=0;
			}

			waypoint =0;
		}
		else if(col.GetComponent<Collider>().tag !="indi" && col.GetComponent<Collider>().tag !="sign")
		{
			// A right tag stores 1, left stores -1 and straight stores 0; any other tag keeps the
			// old value but still advances waypoint.
			if(col.GetComponent<Collider>().tag=="right")
			{
				PlayerPrefs.SetFloat("rivalsteer",1);
			}
			else if(col.GetComponent<Collider>().tag=="left")
			{
				PlayerPrefs.SetFloat("rivalsteer",-1);
			}
			else if(col.GetComponent<Collider>().tag=="straight")
			{
				PlayerPrefs.SetFloat("rivalsteer",0);
			}

			waypoint++;

		}

	}

	void move(bool move)
	{
		if (move)
		{
			rotation = Quaternion.LookRotation( temp.position - transform.position);
			// At 60 fps the factor is about 0.033, covering roughly 3% of the remaining angle each
			// frame.
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 2);
			transform.Translate(0,0,speed * Time.deltaTime);
		}
		else
			brake=GetComponent<Rigidbody>().mass*4;
	}

}
