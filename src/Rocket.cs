using UnityEngine;
using System;

public class Rocket : MonoBehaviour {

	// A Prefab of the explosion to use upon contact.
	public GameObject explosion;
	
	void Start () {
		// Destroy ourselves if nothing hits us after 2 seconds.
		Destroy(gameObject, 2f);
	}

	void OnExplode() {
		// Create the explosion and give it a random rotation.
		Quaternion rotation = Quaternion.Euler(0,0, UnityEngine.Random.Range(0f, 360f));
		Instantiate(explosion, transform.position, rotation);
	}

	/// <summary>
	/// Enemies and bombs are handled first. Anything else except the Player tag blows the rocket
	/// up.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col) {

		if (col.tag == "Enemy")
		{
			// If we've hit an explodable goat...
			col.gameObject.GetComponent<Enemy>().Hurt();
			OnExplode();
			Destroy(gameObject);
		}
		else
		if(col.tag == "BombPickup" )
		{
			col.gameObject.GetComponent<Bomb>().Explode();
			// Removes the whole pickup hierarchy, and no explosion prefab is spawned on this path.
			Destroy(col.transform.root.gameObject);
			Destroy(gameObject);

		}
		else
		// Otherwise...
		if (col.gameObject.tag != "Player")
		{
			// Blow up the rocket.
			OnExplode();
			Destroy(gameObject);

		}
	}

}
