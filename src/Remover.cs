using UnityEngine;

/// <summary>
/// Kill zone: the hero dies on entry, and any other object that enters is destroyed.
/// </summary>
public class Remover : MonoBehaviour {

	public GameObject splash;
	public SoundManager soundManager;
	private bool isReloading;
	
	// Use this for initialization
	void Start () 
	{
		isReloading = false;
	}
	
	void OnTriggerEnter2D(Collider2D col) 
	{
		// Killing the remover when the player hits it.
		if(col.gameObject.tag == "PlayerUpperBody" || col.gameObject.transform.FindChild("HeroSprite") != null)
		{
			Debug.Log ("TRIGGER REMOVER: " + col.gameObject.tag);
			// Stops the camera from following the falling hero.
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraFollow>().enabled=false;
			
			GameObject healthBar = GameObject.FindGameObjectWithTag("HealthBar");
			
			if (healthBar != null && healthBar.activeSelf)
			{
				healthBar.SetActive(false);
			}
			
			// Destroying all the parts if the Player in the river
			Destroy(col.gameObject);
		
			// Asking Game Control for the current Deaths
			GameControl gc = GameObject.Find("GameControl").GetComponent<GameControl>();
		
			
			// Several hero parts can enter. The flag lets only the first count the death and coin
			// change and run the lives check and reload, which may already have reset the deaths.
			if (!isReloading)
			{
				gc.AddDeaths(1);
				gc.AddCoins(-99, Application.loadedLevelName); // Clears the saved coins if the player died!!!
			}
			else
			{
				return;
			}
			isReloading = true;
			
			int currentDeaths = gc.GetDeaths();
		
			// Same out-of-lives rule as PlayerHealth.ReloadGame.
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
			}
		}
		else
		{
			Debug.Log ("TRIGGER REMOVER - NOT PLAYER!: " + col.gameObject.tag);

			// Enemy and Coin will get destroyed if not the player
			Destroy(col.gameObject);
		}
	}
}
