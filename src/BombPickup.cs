/*
 * Bomb pickup: the player's touch adds one bomb to its LayBombs and destroys the whole root
 * hierarchy, while the first ground contact plays a landing animation and lets the pickup fall on
 * its own.
 */
using System;
using UnityEngine;

public class BombPickup : MonoBehaviour
{
	public AudioClip pickupClip;

	private Animator anim;

	private bool landed;

	private void Awake()
	{
		this.anim = base.transform.root.GetComponent<Animator>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			AudioSource.PlayClipAtPoint(this.pickupClip, base.transform.position);
			other.GetComponent<LayBombs>().bombCount++;
			Destroy(base.transform.root.gameObject);
		}
		else if (other.tag == "ground" && !this.landed)
		{
			this.anim.SetTrigger("Land");
			// The Animator was cached from the root in Awake, so it is still reached after
			// detaching; landed keeps a second Rigidbody2D from being added.
			base.transform.parent = null;
			base.gameObject.AddComponent<Rigidbody2D>();
			this.landed = true;
		}
	}
}
