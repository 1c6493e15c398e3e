/*
 * Shows the end-of-level result popup, freezes game time while it is open and handles its buttons.
 * showPopup treats zero stars as a loss and sets stars, shield, title and button visibility from
 * the star count. It also plays a win or lose sound and sets Time.timeScale to 0. Each way out
 * (hidePopup, restart, next, return) sets the time scale back to 1 before leaving. The sound
 * buttons write the stored mute setting that the menus also read.
 */
using UnityEngine;

public class GameStatsPopupController : MonoBehaviour {

	public UITexture star1;
	public UITexture star2;
	public UITexture star3;

	public UITexture goldShield;
	public UITexture silverShield;
	public UITexture bronzeShield;

	public UIWidget winContainer;
	public UIWidget loseContainer;

	public UILabel winTitle;
	public UILabel loseTitle;

	public UITexture nextButton;
	public UITexture soundOnButton;
	public UITexture soundOffButton;

	public UIGrid buttonsGrid;

	/// <summary>
	/// Level number given to showPopup; restart and next build the scene name from it, so showPopup
	/// must run before either is clicked.
	/// </summary>
	int _currentLevel = 0;

	public int totalLevels = 20;
	
	public void showPopup(int stars, int level)
	{
		this.gameObject.SetActive (true);
		bool win = stars > 0;

		if (GameObject.Find ("SoundManager")!=null) {
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			if (win) {
				soundManager.playSound ("win");
			} else {
				soundManager.playSound ("lose");
			}
		}
		
		// A stored 1 means muted; a missing key reads as 0, unmuted.
		bool isMutted = PlayerPrefs.GetInt ("SETTINGS_SOUND_MUTTED", 0) == 1;

		_currentLevel = level;

		star1.gameObject.SetActive (stars >= 1);
		star2.gameObject.SetActive (stars >= 2);
		star3.gameObject.SetActive (stars >= 3);

		winContainer.gameObject.SetActive (win);
		loseContainer.gameObject.SetActive (!win);

		bronzeShield.gameObject.SetActive (stars == 1);
		silverShield.gameObject.SetActive (stars == 2);
		goldShield.gameObject.SetActive (stars == 3);
		
		winTitle.gameObject.SetActive (win);

		// Only 1, 2 or 3 stars set a title; any other positive count shows no shield and leaves
		// the label's previous text.
		if (stars == 1) {
						winTitle.text = "33% completed";
				}

		if (stars == 2) {
						winTitle.text = "66% completed";
				}

		if (stars == 3) {
			winTitle.text = "100% completed";
				}

		loseTitle.gameObject.SetActive (!win);

		// Example: with totalLevels 20, a win on level 20 hides Next, while a win on level 19
		// shows it.
		nextButton.gameObject.SetActive (win && level < totalLevels);
		
		soundOnButton.gameObject.SetActive (!isMutted);
		soundOffButton.gameObject.SetActive (isMutted);

		// Relayout after toggling buttons so the grid closes the gaps left by hidden ones.
		buttonsGrid.Reposition ();

		ActiveAnimation.Play (GetComponent<Animation>(), string.Empty, AnimationOrTween.Direction.Forward, AnimationOrTween.EnableCondition.EnableThenPlay, AnimationOrTween.DisableCondition.DoNotDisable);

		Time.timeScale = 0;
	}

	public void hidePopup(){
		
		this.gameObject.SetActive (false);
		Time.timeScale = 1;
	}

	public void onClickSoundOff(){

		// Restores full volume and stores 0 (unmuted), then swaps the toggles so the sound-on
		// button shows.
		AudioListener.volume = 1;
		PlayerPrefs.SetInt ("SETTINGS_SOUND_MUTTED", 0);

		soundOnButton.gameObject.SetActive (true);
		soundOffButton.gameObject.SetActive (false);
		
		buttonsGrid.Reposition ();

		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
	}

	public void onClickSoundOn(){
		// Silences the listener and stores 1 (muted), then shows the sound-off button instead.
		AudioListener.volume = 0;
		PlayerPrefs.SetInt ("SETTINGS_SOUND_MUTTED", 1);

		soundOnButton.gameObject.SetActive (false);
		soundOffButton.gameObject.SetActive (true);
		
		buttonsGrid.Reposition ();

		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
	}

	public void onClickRestart(){

		Time.timeScale = 1;
		
		GameControl.newGame = 1;
		
		// Example: _currentLevel 7 reloads "Level07"; newGame is set to 1 first.
		Application.LoadLevel ("Level"+_currentLevel.ToString ("00"));
		
		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
	}

	public void onClickNext(){
		
		Time.timeScale = 1;
		
		GameControl.newGame = 1;
		
		// Example: _currentLevel 7 loads "Level08".
		Application.LoadLevel ("Level"+(_currentLevel+1).ToString ("00"));
		
		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
	}

	public void onClickReturn(){

		Time.timeScale = 1;

		Application.LoadLevel ("LevelSelection");
	}
}
