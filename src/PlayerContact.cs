using UnityEngine;

/// <summary>
/// On the hero: acts on what the hero touches, by the other object's tag. Coins, special stars and
/// the sacred object are collected, checkpoints saved, enemies and killers hurt, the finish ends the
/// level and the night trigger starts the fade.
/// </summary>
public class PlayerContact : MonoBehaviour {

	private SoundManager soundManager;
	private GameControl gameControl;
	private PlayerHealth playerHealth;

	void Start () {
		ObjectManagerController managers = GameObject.Find("ObjectManagerController").GetComponent<ObjectManagerController>();
		soundManager = managers.soundManager;
		gameControl = managers.gameControl;
		playerHealth = managers.playerHealth;
	}

	// The SoundManager may be absent, so the sounds are optional.
	void playSound (string tag) {
		if (soundManager != null) {
			soundManager.playSound(tag);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		string level = Application.loadedLevelName;

		if (other.tag == "coin") {
			CoinController coin = other.GetComponent<CoinController>();
			// A coin counts once, however often the hero touches it before it disappears.
			if (!coin.isCatchedUp) {
				coin.isCatchedUp = true;
				gameControl.AddCoins(1, level);
				gameControl.redrawGUI("coins");
				coin.animateCoinCatchUp();
				playSound("coin");
			}
		}
		else if (other.tag == "specialstar1" || other.tag == "specialstar2" || other.tag == "specialstar3") {
			gameControl.AddStars(other.tag, level);
			gameControl.redrawGUI("stars");
			other.GetComponent<Star3DController>().animateStar3DCatchUp();
			playSound("specialstar");
		}
		else if (other.tag == "specialobject") {
			other.GetComponent<SpecialObjectAnimationController>().animateChestCatchUp();
			playSound("specialobject");
		}
		else if (other.tag == "checkpoint") {
			CheckPoint checkPoint = other.GetComponent<CheckPoint>();
			gameControl.SaveCurrentCheckpoint(other.transform.position, level);
			gameControl.setCheckPoint(checkPoint.WorldID, checkPoint.LevelID, checkPoint.CheckPointID);
			playSound("checkpoint");
		}
		else if (other.tag == "Enemy") {
			playSound("Enemy");
			playerHealth.ManageCollision(other.gameObject);
		}
		else if (other.tag == "killer") {
			playerHealth.ManageCollisionTrap(other.gameObject);
		}
		else if (other.tag == "Finish") {
			FinishLevel(level);
		}
		else if (other.tag == "TriggerNight") {
			gameControl.SetTriggerNight(1);
			gameControl.StartNightTransition();
		}
	}

	/// <summary>
	/// The level's stars are the special stars taken. The best count is kept, and a level with stars
	/// unlocks the next tile.
	/// </summary>
	void FinishLevel (string level) {
		int stars = gameControl.GetStar(level, "specialstar1") + gameControl.GetStar(level, "specialstar2") + gameControl.GetStar(level, "specialstar3");
		int levelNumber = gameControl.GetLevelNumberByName(level);
		string key = string.Format("Level.{0:000}.StarsCount", levelNumber);
		if (stars > PlayerPrefs.GetInt(key, 0)) {
			PlayerPrefs.SetInt(key, stars);
		}
		GetComponent<PlayerControl>().blockPlayer();
		gameControl.showGameStats(levelNumber, stars);
		playSound("Finish");
	}
}
