/*
 * When a player part hits it, this platform switches its own gravity scale to 0.3 and carries that
 * part as a child; when a part leaves, the root HeroSprite is detached.
 */
using UnityEngine;

public class PlatformFallingConditions : MonoBehaviour {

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
			gameObject.rigidbody2D.gravityScale = 0.3f;
			col.gameObject.transform.parent = gameObject.transform;
		}
	}
	
	void OnCollisionExit2D(Collision2D col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			// Detaches the root HeroSprite, not the part that left, so a part parented on its own
			// stays attached.
			parentGameObject.transform.parent = null;
		}
	}

}
