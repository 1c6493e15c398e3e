/*
 * Main menu actions: keeps the screen awake, then loads either level selection or the last saved
 * level, with a click sound when a SoundManager exists.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// NeverSleep keeps the device from dimming or locking while the menu sits idle.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LoadLevelSelection(){

		if (GameObject.Find ("SoundManager")!=null) {

			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}



		Application.LoadLevel ("LevelSelection");
	}
	
	public void LoadContinueGame(){
		string currentLevel = GameControl.GetCurrentLevelPlayedStatic ();
		
		// With no saved level, continuing starts at Level01.
		if (currentLevel ==string.Empty) {
			currentLevel = "Level01";
				} 

		if (GameObject.Find ("SoundManager")!=null) {
			
			SoundManager soundManager = GameObject.Find ("SoundManager").GetComponent<SoundManager>();
			soundManager.playSound("uiclick");
		}

		Application.LoadLevel (currentLevel);
		
	}
}
