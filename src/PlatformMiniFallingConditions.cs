/*
 * Runs on a trigger child of the platform: a player part entering makes the parent's body dynamic
 * with gravity scale 0.3, so it starts falling. Leaving the trigger changes nothing, so the fall
 * continues.
 */
using UnityEngine;

public class PlatformMiniFallingConditions : MonoBehaviour {

	private GameObject parentGameObject;

	// Use this for initialization
	void Start () 
	{
		parentGameObject = GameObject.Find("/HeroSprite");
	}
	
	// Update is called once per frame
	void Update () 
	{	

	}

	void OnTriggerEnter2D(Collider2D col) 
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			// Requires a parent that has a Rigidbody2D; the trigger object itself is not changed.
			gameObject.transform.parent.rigidbody2D.gravityScale = 0.3f;
			gameObject.transform.parent.rigidbody2D.isKinematic = false;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.gameObject.tag == "Player")
		{
		}
		else
		if (col.gameObject.tag == "PlayerUpperBody") 
		{
		}
	}

}
