using UnityEngine;
using System.Collections;
using System.Timers;
using System.Diagnostics;
using System;
using System.Collections.Generic;

/// <summary>
/// Reads keyboard or on-screen input, checks ground with linecasts, and applies movement and jump
/// forces in FixedUpdate.
/// </summary>
public class PlayerControl : MonoBehaviour
{
	public float moveForce = 365f;			// Amount of force added to move the player left and right.
	public float maxSpeed = 5f;				// The fastest the player can travel in the x axis.
	public float jumpForce = 1000f;			// Amount of force added when the player jumps.
	public float tauntProbability = 50f;	// Chance of a taunt happening.
	public float tauntDelay = 1f;			// Delay for when the taunt should happen.
	
	private bool jumpEnabled = true;
	[HideInInspector]
	public bool jump;				// Condition for whether the player should jump.
	
	
	public AudioClip[] jumpClips;			// Array of clips for when the player jumps.
	public AudioClip[] taunts;
	private int tauntIndex;					// The index of the taunts array indicating the most recent taunt.



	private Transform groundCheck;			// A position marking where to check if the player is grounded.

	private Transform groundCheckUp;
	private Transform groundCheckLeft;
	private Transform groundCheckBotLeft;
	private Transform groundCheckBotBotLeft;
	private Transform groundCheckBotBotBotLeft;
	
	private Transform groundCheckRight;	
	private Transform groundCheckBotRight;
	private Transform groundCheckBotBotRight;
	private Transform groundCheckBotBotBotRight;

	private bool grounded = false;			// Whether or not the player is grounded.
	
	//Our animator
	public Animator anim;
	
	[HideInInspector]
	public bool facingRight = true;	
	
	private bool checkpoint;
	
	private float hFalse = 0f;			
	
	public ParticleSystem particleHeroLeft;
	public ParticleSystem particleHeroRight;
	
	private bool isJumping = false;
	
	/// <summary>
	/// All nine check children must exist under the hero, or Update throws.
	/// </summary>
	void Awake()
	{
		// Setting up references.
		groundCheck = transform.Find("groundCheck");
		
		groundCheckUp = transform.Find("groundCheckUp");
		groundCheckLeft = transform.Find ("groundCheckLeft");
		groundCheckBotLeft = transform.Find ("groundCheckBotLeft");
		groundCheckRight = transform.Find ("groundCheckRight");
		groundCheckBotRight = transform.Find ("groundCheckBotRight");
		groundCheckBotBotRight = transform.Find ("groundCheckBotBotRight");
		groundCheckBotBotLeft = transform.Find ("groundCheckBotBotLeft");
		groundCheckBotBotBotRight = transform.Find ("groundCheckBotBotBotRight");
		groundCheckBotBotBotLeft = transform.Find ("groundCheckBotBotBotLeft");
		
		anim = GetComponent<Animator>();
	}
	
	private bool isDead = false;
	
	void Update ()
	{
		// The player is grounded if a linecast to the groundcheck position hits anThing on the ground layer.
		grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("ground"));
		  
		// Checks run in order and stop at the first hit. Flip mirrors the local scale, so the Left
		// and Right checks swap world sides when the hero turns.
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckUp.position, 1 << LayerMask.NameToLayer("ground"));
		
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckLeft.position, 1 << LayerMask.NameToLayer("ground"));
	
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckRight.position, 1 << LayerMask.NameToLayer("ground"));	

		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotLeft.position, 1 << LayerMask.NameToLayer("ground"));	
		
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotRight.position, 1 << LayerMask.NameToLayer("ground"));	
		
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotBotRight.position, 1 << LayerMask.NameToLayer("ground"));	
	
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotBotLeft.position, 1 << LayerMask.NameToLayer("ground"));
		
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotBotBotRight.position, 1 << LayerMask.NameToLayer("ground"));	
		
		if (!grounded)
			grounded = Physics2D.Linecast(transform.position, groundCheckBotBotBotLeft.position, 1 << LayerMask.NameToLayer("ground"));			
		
		checkpoint = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("checkpoint"));
		
		// If the jump button is pressed and the player is grounded then the player should jump.
		if (Input.GetButtonDown("Jump") && grounded == true)
		{
			// A request is raised only while grounded and is consumed in FixedUpdate. isJumping is
			// reset so FixedUpdate accepts it.
			jump = true;
			isJumping = false;
		}
		else if (grounded == false && jump == true)
		{
			// Drops a request not consumed before leaving the ground, so it cannot fire mid-air.
			jump = false; 
		}
	}
	
	/// <summary>
	/// On-screen buttons. A nonzero value overrides the keyboard axis in FixedUpdate, and doNothing
	/// hands control back.
	/// </summary>
	public void doNothing()
	{
		hFalse = 0f;
	}
	
	public void doLeft()
	{
		hFalse = -1f;
	}
	
	public void doRight()
	{
		hFalse = 1f;
	}
	
	/// <summary>
	/// Touch jump. Unlike Update, it also ignores a press while a request is still pending.
	/// </summary>
	public void DoJump()
	{
		// If the jump button is pressed and the player is grounded then the player should jump.
		if (grounded == true && jump != true)
		{
			jump = true;
			isJumping = false;
		}
		else if (grounded == false && jump == true)
		{
			jump = false; 
		}
	}
	
	void FixedUpdate ()
	{		
		// While blocked, movement and trail particles stay off until enablePlayer.
		if (isDead == true)
		{
			particleHeroLeft.enableEmission = false;
			particleHeroRight.enableEmission = false;
			return;
		}
		
		// If the player should jump...
		if (jump == true && isJumping == false)
		{
			isJumping = true;
			
			// Integer Range excludes the maximum, so element is 1 or 2: an even split between Jump
			// and Dive.
			int element = UnityEngine.Random.Range (1, 3);
			
			if(element == 1)
				anim.SetTrigger("Jump");
			else
				anim.SetTrigger("Dive");
				
			// Add a vertical force to the player.
			
			int sound = UnityEngine.Random.Range(0, jumpClips.Length);
			
			// Zeroing velocity gives every jump the same height whatever the fall speed, and drops
			// horizontal momentum. The force acts for one physics step: at the default 0.02 s
			// step, 1000 gives an impulse of 20.
			rigidbody2D.velocity = new Vector2(0,0);
			rigidbody2D.AddForce(new Vector2(0, jumpForce));

			// Make sure the player can't jump again until the jump conditions from Update are satisfied.
			jump = false;
			
			if (isDead == false)
			{
				// The trail on the side behind the hero emits.
				if (facingRight == true)
				{
					particleHeroLeft.enableEmission = true;
					particleHeroRight.enableEmission = false;
				}
				else
				{
					particleHeroLeft.enableEmission = false;
					particleHeroRight.enableEmission = true;
				}
			}
		}
		else
		{
			// Cache the horizontal input.
			float h = Input.GetAxis("Horizontal");
			
			// In the speed check below, h = 1 at vx = 5 adds no force, while h = 1 at vx = -5
			// does, so turning is never blocked. Any overshoot is then clamped to maxSpeed.
			if( hFalse != 0)
				h = hFalse;
			
			// Turn on/off effects
			if (h!=0)
			{
				if (facingRight == true)
				{
					particleHeroLeft.enableEmission = true;
					particleHeroRight.enableEmission = false;
				}
				else
				{
					particleHeroLeft.enableEmission = false;
					particleHeroRight.enableEmission = true;
				}
			}
			else
			{
				particleHeroLeft.enableEmission = false;
				particleHeroRight.enableEmission = false;
			}
			
			// The Speed animator parameter is set to the absolute value of the horizontal input.
			anim.SetFloat("Speed", Mathf.Abs(h));
	
			// If the player is changing direction (h has a different sign to velocity.x) or hasn't reached maxSpeed yet...
			if(h * rigidbody2D.velocity.x < maxSpeed)
				// Add a force to the player.
				rigidbody2D.AddForce(Vector2.right * h * moveForce);
			
			// If the player's horizontal velocity is greater than the maxSpeed...
			if(Mathf.Abs(rigidbody2D.velocity.x) > maxSpeed)
				// ... set the player's velocity to the maxSpeed in the x axis.
				rigidbody2D.velocity = new Vector2(Mathf.Sign(rigidbody2D.velocity.x) * maxSpeed, rigidbody2D.velocity.y);
			
			// If the input is moving the player right and the player is facing left...
			if(h > 0 && !facingRight)
				// ... flip the player.
				Flip();
			// Otherwise if the input is moving the player left and the player is facing right...
			else if(h < 0 && facingRight)
				// ... flip the player.
				Flip();
		}
	}
	
	/// <summary>
	/// Flipping the scale also mirrors every child, including the particles and ground checks.
	/// </summary>
	void Flip ()
	{
		// Switch the way the player is labelled as facing.
		facingRight = !facingRight;
	
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	public void blockPlayer()
	{
		isDead = true;	
	}
	
	public void enablePlayer()
	{
		isDead = false;
	}
	
	void deadAnimation()
	{
	}
	
	/// <summary>
	/// Taunts when the roll exceeds tauntProbability, so 50 gives about half and 100 or more never
	/// taunts. Needs an AudioSource and a non-empty taunts array.
	/// </summary>
	public IEnumerator Taunt()
	{
		// Check the random chance of taunting.
		float tauntChance = UnityEngine.Random.Range(0f, 100f);
		if(tauntChance > tauntProbability)
		{
			// Wait for tauntDelay number of seconds.
			yield return new WaitForSeconds(tauntDelay);
	
			// If there is no clip currently playing.
			if(!audio.isPlaying)
			{
				// Choose a random, but different taunt.
				tauntIndex = TauntRandom();
	
				// Play the new taunt.
				audio.clip = taunts[tauntIndex];
				audio.Play();
			}
		}
	}
	
	
	/// <summary>
	/// Re-rolls until the index differs from the last taunt, and returns 0 when there is one clip.
	/// tauntIndex starts at 0, so with several clips the first taunt is never clip 0.
	/// </summary>
	int TauntRandom()
	{
		// Choose a random index of the taunts array.
		int i = UnityEngine.Random.Range(0, taunts.Length);
		
		// If it's the same as the previous taunt...
		if(i == tauntIndex && taunts.Length > 1)
			// ... try another random taunt.
			return TauntRandom();
		else
			// Otherwise return this index.
			return i;
	}	
}
