/*
 * Drives the pause popup. showPopup reads the stored mute flag to choose which sound button is
 * visible, then freezes time. Each click handler plays a click through the scene's SoundManager
 * when one exists, then resumes, reloads the level or goes to level selection. The sound buttons
 * change AudioListener.volume and save the mute flag in PlayerPrefs, so the next showPopup shows
 * the matching button.
 */
using UnityEngine;

public class PausePopupController : MonoBehaviour {

	public UITexture soundOnButton;
	public UITexture soundOffButton;

	// Use this for initialization
	void Start () 
	{
	}

	public void onClickSoundOff()
	{
		// Turns global audio back on and stores 0, so a later showPopup shows the sound-on button.
		AudioListener.volume = 1;
		//Soundmanager
		//Comprobamos que el gameobject de Soundmanager existe
		if( GameObject.Find("SoundManager") != null)
		{			
			SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");	
		}
		PlayerPrefs.SetInt("SETTINGS_SOUND_MUTTED", 0);	
		
		soundOnButton.gameObject.SetActive(true);
		soundOffButton.gameObject.SetActive(false);
	}

	
	public void onClickSoundOn()
	{
		// Mutes all audio globally; the stored 1 makes a later showPopup show the sound-off
		// button.
		AudioListener.volume = 0;
		//Soundmanager
		//Comprobamos que el gameobject de Soundmanager existe
		if( GameObject.Find("SoundManager") != null)
		{			
			SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
		PlayerPrefs.SetInt("SETTINGS_SOUND_MUTTED", 1);	

		soundOnButton.gameObject.SetActive(false);
		soundOffButton.gameObject.SetActive(true);
	}
	
	public void onClickResume()
	{
		Time.timeScale = 1;
		//Soundmanager
		//Comprobamos que el gameobject de Soundmanager existe
		if( GameObject.Find("SoundManager") != null)
		{			
			SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}

		
		hidePopup();
	}
	
	public void onClickReturn()
	{
		// Time scale must go back to 1 before loading, because showPopup set it to 0 and a scene
		// load does not reset Time.timeScale.
		Time.timeScale = 1;
		//Soundmanager
		//Comprobamos que el gameobject de Soundmanager existe
		if( GameObject.Find("SoundManager") != null)
		{			
			SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
		
		Application.LoadLevel("LevelSelection");
	}
	
	public void onRestartButton()
	{	
		Time.timeScale = 1;
		//Soundmanager
		//Comprobamos que el gameobject de Soundmanager existe
		if( GameObject.Find("SoundManager") != null)
		{			
			SoundManager soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}
	
		// ResetEverything.Start checks this static flag to decide whether to clear the saved
		// checkpoints.
		GameControl.newGame = 1;

		Application.LoadLevel(Application.loadedLevelName);
	}
		
	public void PauseAllTweens()
	{
		// FindObjectsOfType returns only active objects, and GetComponentsInChildren also reaches
		// tweeners on their children.
		GameObject[] allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach (GameObject currObject in allObjects)
		{
			if (currObject != null)
			{
				UITweener[] tweeners = currObject.GetComponentsInChildren<UITweener> ();
				foreach (UITweener tween in tweeners)
				{
					tween.enabled = false;
				}
			}
		}
		
	}
	
	public void UnpauseAllTweens()
	{
		GameObject[] allObjects = GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		
		foreach (GameObject currObject in allObjects)
		{
			if (currObject != null)
			{
				// Only the object's own components are read here; a child's tweeners are enabled
				// when the scan reaches that child, if the child is active.
				UITweener[] tweeners = currObject.GetComponents<UITweener> ();
				foreach (UITweener tween in tweeners)
				{
					tween.enabled = true;
				}
			}
		}
		
	}

	public void showPopup()
	{
		gameObject.SetActive(true);
		
		// check if sound is muted
		bool isSoundOn = PlayerPrefs.GetInt("SETTINGS_SOUND_MUTTED", 0) == 1;
		// isSoundOn is true when the stored flag is 1, the value onClickSoundOn writes when
		// muting, so the sound-off button shows while muted.
		soundOnButton.gameObject.SetActive(!isSoundOn);
		soundOffButton.gameObject.SetActive(isSoundOn);
	
		// Freezing time halts physics and time-based updates until a handler sets the scale back
		// to 1.
		Time.timeScale = 0;
	}
	
	public void hidePopup()
	{
		gameObject.SetActive(false);
		// Requires an active "UI Root" with a child "Panel - GameUI". Transform.Find is used
		// because it can return the panel while the panel is inactive.
		GameObject popup = GameObject.Find("UI Root").transform.Find("Panel - GameUI").transform.gameObject;

		popup.SetActive(true);
		
		Time.timeScale = 1; 
	}
}
