/*
 * Menu sound toggle: Start shows the button matching the stored mute setting. The setters change
 * the global listener volume, store the setting and swap the two buttons.
 */
using UnityEngine;

public class MenuSoundController : MonoBehaviour {

	public UITexture soundOnButton;
	public UITexture soundOffButton;

	// Use this for initialization
	void Start () {
		
		bool isMutted = PlayerPrefs.GetInt ("SETTINGS_SOUND_MUTTED", 0) == 1;

		// Missing buttons are tolerated only here; the setters use both without checks.
		if (soundOnButton != null) {
						soundOnButton.gameObject.SetActive (!isMutted);
				}

		if (soundOffButton != null) {
			soundOffButton.gameObject.SetActive (isMutted);
		}
	}

	public void setSoundOn(){

		// The click sound is requested before the volume changes.
		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}

		AudioListener.volume = 1;
		// Stores 0, unmuted, under the key the result popup also reads.
		PlayerPrefs.SetInt ("SETTINGS_SOUND_MUTTED", 0);

		soundOnButton.gameObject.SetActive (true);
		soundOffButton.gameObject.SetActive (false);
	}

	public void setSoundOff(){

		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}

		AudioListener.volume = 0;
		// Stores 1, muted, so later scenes start silent.
		PlayerPrefs.SetInt ("SETTINGS_SOUND_MUTTED", 1);
		
		soundOnButton.gameObject.SetActive (false);
		soundOffButton.gameObject.SetActive (true);
	}

	public void loadMainMenu(){

		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}

		Application.LoadLevel ("MainMenu");
	}
}
