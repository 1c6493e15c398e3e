using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Tracks health, applies hits with a cooldown, and on death runs the lives and reload flow.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	
	public float health = 100f;							// How much health the player has left.
	public float repeatDamagePeriod = 2f;				// How frequently the player can be damaged.
	public float hurtForce = 10f;						// The force with which the player is pushed when hurt.
	public float damageAmount = 10f;					// The amount of damage taken per hit.
	public AudioClip[] ouchClips;						// Array of clips to play when the player is damaged.
	
	private SpriteRenderer healthBar;					// Reference to the sprite renderer of the health bar.
	/// <summary>
	/// Starts at 0, so hits in the first repeatDamagePeriod seconds after startup are ignored.
	/// </summary>
	private float lastHitTime;							// The time at which the player was last hit.
	private Vector3 healthScale;						// The local scale of the health bar initially (with full health).
	private PlayerControl playerControl;				// Reference to the PlayerControl script.
	private Animator anim;								// Reference to the Animator component.
	
	private bool isReloadingGame = false;
	
	void Awake ()
	{
		// Setting up references.
		playerControl = GetComponent<PlayerControl>();
		healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
		anim = GetComponent<Animator>();
		
		isReloadingGame = false;
		// Getting the intial scale of the healthbar (whilst the player has full health).
		healthScale = healthBar.transform.localScale;
	}
	
	
	void Update ()
	{
	}
	
	

	void OnCollisionEnter2D (Collision2D col)
	{
		// If the colliding gameobject is an Enemy...

		if(col.gameObject.tag == "Enemy")
		{
			ManageCollision(col.gameObject);
		}
	}
	
	/// <summary>
	/// Traps kill outright and skip the hit cooldown.
	/// </summary>
	public void ManageCollisionTrap(GameObject trap)
	{
		// Cancel any jumping
		playerControl.jump = false;
		health = 0f;
		UpdateHealthBar();
		
		// The flag stops a second death from starting another reload while one is running.
		if (health <= 0 && !isReloadingGame)
			StartCoroutine("ReloadGame");
	}
	
	public void ManageCollision (GameObject enemy)
	{
		// ... and if the time exceeds the time of the last hit plus the time between hits...
		if (Time.time > lastHitTime + repeatDamagePeriod && (health > 0))
		{
			// ... and if the player still has health...
			// ... take damage and reset the lastHitTime.
			TakeDamage (enemy.transform); 
			lastHitTime = Time.time; 
		}
		else
		{
		}
	}
	
	/// <summary>
	/// Timeline: death trigger, 1 s wait, pickup effect shown for 2 s, then deaths and lives are
	/// counted.
	/// </summary>
	IEnumerator ReloadGame()
	{
		isReloadingGame = true;
		playerControl.anim.SetTrigger("DieWheneverIWant");
		yield return new WaitForSeconds(1);
		playerControl.gameObject.transform.Find("PickupEffect").transform.gameObject.SetActive(true);
		yield return new WaitForSeconds(2);
		playerControl.gameObject.transform.Find("PickupEffect").transform.gameObject.SetActive(false);
		
		GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
		gc.AddDeaths(1);
		
		gc.AddCoins(-99, Application.loadedLevelName); // Clears the saved coins if the player died!!!
		
		isReloadingGame = false;
		
		int currentDeaths = gc.GetDeaths();
		
		// Out of lives once deaths reach the total. A player who already continued gets the stats
		// screen with 0 and deaths reset; otherwise the continue offer is shown.
		if( gc.getTotalLifes() - currentDeaths <= 0)
		{
			if(GameControl.getHasContinuedLevelAlready() == true)
			{
				gc.SaveCurrentLevelPlayed(Application.loadedLevelName);
				gc.ResetDeaths();
				
				int currentLevel = gc.GetLevelNumberByName(Application.loadedLevelName);
				gc.showGameStats(currentLevel, 0);	
			}
			else
			{
				gc.showContinueGame();
			}
		}
		else
		{
			Application.LoadLevel(Application.loadedLevel);
			// back to initial position
			Vector3 position = GameObject.Find("GameControl").GetComponent<GameControl>().LoadCurrentCheckpoint(Application.loadedLevelName);
			// Statics survive the scene load, so the checkpoint position carries into the reloaded
			// level.
			GameControl.initialPlayerPosition = position;		
		}
	}
	
	
	void TakeDamage (Transform enemy)
	{
		// Make sure the player can't jump when they're hurt.
		playerControl.jump = false;
		
		// Create a vector that's from the enemy to the player with an upwards boost.
		Vector3 hurtVector = transform.position - enemy.position + Vector3.up * 5f;
		
		// These two named enemies kill in one hit. Others take damageAmount, so 100 health lasts
		// 10 hits of 10.
		if(enemy.gameObject.name == "MaloMalisimoPerseguidor")
		{
			health = 0;
		}
		else
		if(enemy.gameObject.name == "MaloMalisimoVolador")
		{
			health = 0;
		}
		else	
		{
			// Reduce the player's health.
			health -= damageAmount;
		}
		
		// Update what the health bar looks like.
		UpdateHealthBar();
		
		// Health may be below zero here; UpdateHealthBar handles that.
		if (health <= 0 && !isReloadingGame)
		{
			if( GameObject.Find("SoundManager") != null)
			{			
				SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
				soundManager.playSound("death");	
			}
			StartCoroutine("ReloadGame");
		}
	}
	
	
	/// <summary>
	/// Capped at 100 so the bar never grows past its starting width.
	/// </summary>
	public void AddHealth (float healthInc)
	{
		// Increase health bar	
		health += healthInc;
		
		// Limit maximum amount of health
		if( health > 100)
			health = 100;
		
		// Update what the health bar looks like.
		UpdateHealthBar();
	}
	
	
	/// <summary>
	/// Colour and width follow health/100: at 50 the bar is half width and halfway from green to
	/// red. Lerp clamps, so negative health stays red.
	/// </summary>
	public void UpdateHealthBar ()
	{
		// Set the health bar's colour to proportion of the way between green and red based on the player's health.
		healthBar.material.color = Color.Lerp (Color.green, Color.red, 1 - health * 0.01f);
		
		// Set the scale of the health bar to be proportional to the player's health.
		healthBar.transform.localScale = new Vector3(healthScale.x * health * 0.01f, 1, 1);
		
		if (health <= 0f)
		{
			// Negative health would give a negative width and mirror the bar.
			healthBar.transform.localScale = new Vector3(0, 1, 1);
		}
	}
	
}
