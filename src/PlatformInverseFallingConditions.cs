/*
 * Works like the falling platform but sets gravity scale to -0.3, so the platform drifts upward
 * while carrying the player part that touched it. On exit only the root HeroSprite is unparented.
 */
using UnityEngine;

public class PlatformInverseFallingConditions : MonoBehaviour {
	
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

	void OnCollisionEnter2D(Collision2D col) 
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			// A negative gravity scale pulls this body upward at 0.3 times the world gravity.
			gameObject.rigidbody2D.gravityScale = -0.3f;
			col.gameObject.transform.parent = gameObject.transform;
		}
	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			Debug.Log ("Exit Trigger");
			parentGameObject.transform.parent = null;
		}
	}

}
