/*
 * Starts the game on a tap by playing a click, asking the loading object to load the next level
 * and hiding the panel.
 */
using UnityEngine;
using System.Collections;

public class TapToPlay : MonoBehaviour {
	
	bool gameStart;
	
	public GameObject loadingObject;
	public GameObject PanelUI;
	public AudioClip buttonSound;

	public void OnClick(){
		if(!gameStart){
			audio.PlayOneShot(buttonSound);
			// Later taps are ignored once this is set.
			gameStart = true;
			StartCoroutine(GameStart());
		}
	}
	
	IEnumerator GameStart(){
		loadingObject.SendMessage("LoadNextLevel");
		PanelUI.SetActive(false);
		yield return new WaitForSeconds(.2f);
	}
}
