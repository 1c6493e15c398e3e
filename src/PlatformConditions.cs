using UnityEngine;

public class PlatformConditions : MonoBehaviour {

	public Rigidbody2D heroRigidBody; 
	public float oldGravityScale;
	public Transform oldTransform;
	private GameObject parentGameObject;

	// Use this for initialization
	void Start () 
	{
		heroRigidBody = GameObject.Find("/HeroSprite").GetComponent<Rigidbody2D>();
		oldGravityScale = heroRigidBody.gravityScale;
		parentGameObject = GameObject.Find("/HeroSprite");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any held key restores the hero gravity scale saved at Start.
		if (Input.anyKey)
		{
			if (heroRigidBody != null)
			{
				heroRigidBody.gravityScale = oldGravityScale;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col) 
	{
		Debug.Log ("Entrando para cambiar Rigidbody");
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			// Parenting makes the hero ride along with the platform's movement.
			col.gameObject.transform.parent = gameObject.transform;
		}
	}

	void OnCollisionExit2D(Collision2D col)
	{
		if (col.gameObject.tag == "Player" || col.gameObject.tag == "PlayerUpperBody") 
		{
			// Detaches the tagged part that left, which OnCollisionEnter2D may have parented on its
			// own, and the root HeroSprite.
			col.gameObject.transform.parent = null;
			parentGameObject.transform.parent = null;
		}
	}

}
