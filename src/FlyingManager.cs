/*
 * Tracks whether a Player-tagged object has been off "ground" colliders for more than half a
 * second, using collision exit and enter events and a timer advanced in Update.
 */
using UnityEngine;

public class FlyingManager : MonoBehaviour {

	float timeFlying = 0;
	bool isFlying = false;
	GameControl gameControl;

	void Awake(){
		gameControl = (GameObject.Find("GameControl")).GetComponent<GameControl>();
	}

	// Update is called once per frame
	void Update () {
		// Time only adds up while the object is airborne and has no parent, and any other frame
		// resets it, so being parented restarts the count.
		if(isFlying && gameObject.transform.parent == null){
			timeFlying += Time.deltaTime; 
			if(timeFlying > 0.5f){
				timeFlying = 0;
				isFlying = false;
				transform.parent = null;
			}
		}else{
			timeFlying = 0;
		}
	}

	void OnCollisionExit2D(Collision2D incoming)
	{
		if (incoming.transform.tag == "ground" && gameObject.tag == "Player"){
			isFlying = true;
		}

	}

	void OnCollisionEnter2D(Collision2D incoming)
	{
		if (incoming.transform.tag == "ground" && gameObject.tag == "Player"){
			isFlying = false;
			timeFlying = 0;
		}
	}
}
