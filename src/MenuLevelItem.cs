/*
 * Level selection button: property setters update its label, stars and lock visuals. Clicking an
 * unlocked button loads that level, and marks it as a new game unless it matches the saved current
 * level.
 */
using UnityEngine;

public class MenuLevelItem : MonoBehaviour {

	public UITexture star1Texture;
	public UITexture star2Texture;
	public UITexture star3Texture;
	
	public UITexture lockedTexture;

	public UILabel numberLabel;

	int _starsObtained;
	int _levelNumber = 1;
	bool _isLocked = true;

	// Use this for initialization
	void Start () {

	}

	public int levelNumber{
		get{
			return _levelNumber;
		}
		set{
			_levelNumber = value;
			numberLabel.text = value.ToString ();
		}
	}

	public int starsObtained{
		get{
			return _starsObtained;
		}
		set{
			_starsObtained = value;
			star1Texture.gameObject.SetActive (value >= 1);
			star2Texture.gameObject.SetActive (value >= 2);
			star3Texture.gameObject.SetActive (value >= 3);
		}
	}

	public bool isLocked{
		get{
			return _isLocked;
		}
		set{
			_isLocked = value;
			lockedTexture.gameObject.SetActive (value);
			numberLabel.gameObject.SetActive (!value);
		}
	}

	public void onClickLevel(){

		if (!_isLocked) {
			
			string currentLevelString = GameControl.GetCurrentLevelPlayedStatic ();
			int currentLevel = 0;

			// With no saved level the value is 0, which differs from any button number set by the
			// grid, so the level starts as a new game.
			if(currentLevelString == string.Empty){
				currentLevel = 0;
			}else{
				currentLevel = GameControl.GetLevelNumberByNameStatic(currentLevelString);
			}

			if (GameObject.Find ("SoundManager")!=null) {
				
				SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
				soundManager.playSound("uiclick");
			}

			// newGame is 0 only when the chosen level is the one saved as currently played.
			if(currentLevel != _levelNumber){
				GameControl.newGame = 1;
			}else{
				GameControl.newGame = 0;
			}

			// Example: level 3 loads "Level03", level 12 loads "Level12".
			Application.LoadLevel ("Level"+_levelNumber.ToString ("00"));
		}
	}
}
