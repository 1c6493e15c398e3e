/*
 * Fades the scene from full daylight toward an open-night, darker closed-night or cloudy tint.
 * Awake sorts the scene's sprite renderers into a background list and a general list. Start picks
 * the target colour from the three flags. Once isActive is set and GameControl reports ready,
 * Update starts a coroutine that restarts itself, moving both current colours a step toward the
 * target each time and writing them to the sprites and the camera background.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DayToNightWinter : MonoBehaviour {

	public bool isActive;

	Color colorDay = new Color (1, 1, 1);
	Color colorNight = new Color(52.5f/255f, 52.5f/255f, 150f/255f);
	Color colorClosedNight = new Color(22.5f/255f,22.5f/255f,140f/255f);
	Color colorCloudy = new Color(122.5f/255f,122.5f/255f,150f/255f);
	Color colorObjective;

	Color colorDayBackgr = new Color (0.39137256f, 0.9338039f, 0.8719608f);
	Color actualColor;
	Color actualColorBackgr;

	public float duration = 2.0f;
	public float actualDuration;

	public bool isOpenNight = true;
	public bool isClosedNight = false;
	public bool isCloudy = false;

	float progressiveTime = 0.2f;

	public GameObject[] gameObjsInit;
	public List	<SpriteRenderer> gameObjsAll = new List<SpriteRenderer>();
	public List	<SpriteRenderer> gameObjsBackgr = new List<SpriteRenderer>(); //solo backgr

	public float timeSoFar = 0;
	public bool hasBeenActivated = false;

	float objectiveTimeCloudy = 0;
	float objectiveTimeOpenNight = 0;
	float objectiveTimeClosedNight = 0;

	GameControl gameControl;

	void Awake(){
		getAllObjectsSorted ();
	}

	void getAllObjectsSorted(){
		gameObjsInit = FindObjectsOfType(typeof(GameObject)) as GameObject[];

		foreach(GameObject o in gameObjsInit) {
			// Player, enemy and health-bar objects keep their own colours, and so do objects
			// without a SpriteRenderer; only objects that exist at Awake are collected.
			if(o.tag != "Player" && o.tag != "PlayerUpperBody" && o.tag != "Enemy" && o.tag != "PlayerRightBody" && o.tag != "PlayerLeftBody" && o.tag != "healthbarGraphic"){
				if(o.GetComponent<SpriteRenderer>() != null){
					// The five backgr objects get their own list so they can fade from the teal
					// day background rather than from white.
					if(o.name == "backgr1" || o.name == "backgr2" || o.name == "backgr3" || o.name == "backgr4" || o.name == "backgr5"){
						gameObjsBackgr.Add(o.GetComponent<SpriteRenderer>());
					}else{
						if(o.name != "sign1" && o.name != "Part3" && o.name != "CheckPoint"){
							//solo oggetti che mi interessa far cambiare colore
						    gameObjsAll.Add(o.GetComponent<SpriteRenderer>());
						}
					}

				}
			}
		}
		// Clearing only nulls the array entries, so the two renderer lists are the only references
		// kept.
		System.Array.Clear(gameObjsInit, 0, gameObjsInit.Length);
	}
	// Use this for initialization
	void Start () {
		gameControl = (GameObject.Find("/GameControl")).GetComponent<GameControl>();
		actualColor = colorDay;
		actualColorBackgr = colorDayBackgr;

		// The checks run in priority order, closed night before cloudy before open night, so that
		// order decides when several flags are true.
		if(isClosedNight){
			colorObjective = new Color(colorClosedNight.r, colorClosedNight.g, colorClosedNight.b);
		}else if(isCloudy){
			colorObjective = new Color(colorCloudy.r, colorCloudy.g, colorCloudy.b);
		}else if(isOpenNight){
			colorObjective = new Color(colorNight.r, colorNight.g, colorNight.b);
		}

		timeSoFar = 0;
	}

	public void ResetColors(){
		isActive = false;
		actualColor = colorDay;
		actualColorBackgr = colorDayBackgr;
		if(isClosedNight){
			colorNight = colorClosedNight;
		}else if(isCloudy){
			colorNight = colorCloudy;
		}
	}


	// Update is called once per frame
	void Update () {
		// hasBeenActivated blocks any further start once set, and isActive is cleared so the
		// request is used up.
		if(isActive && gameControl.isReady && !hasBeenActivated){
			hasBeenActivated = true; //sto attivando i colori
			isActive = false;
			StartCoroutine("routineColors");
		}
	}

	IEnumerator routineColors(){
		yield return new WaitForSeconds(0.07f);
		if(timeSoFar < 30){
			// With progressiveTime 0.2 and duration 2, t is 0.1, so each step covers 10% of the
			// remaining gap; red goes from 1 to about 0.92 on the first step.
			Color lerpedColor = Color.Lerp(actualColor, colorObjective, (progressiveTime/duration));
			Color lerpedColorBackgr = Color.Lerp(actualColorBackgr, colorObjective, (progressiveTime/duration));
			actualColor = lerpedColor;
			actualColorBackgr = lerpedColorBackgr;
			ChangeColorOverTime(actualColor, actualColorBackgr);
			// Each call counts one step and starts the next, so 30 steps run about 0.07 s apart,
			// and about 4% of the original gap is left at the end (0.9^30).
			timeSoFar = timeSoFar +1;
			StartCoroutine("routineColors");
		}else{
			timeSoFar = 0; //resetto il tempo
		}
	}


	void ChangeColorOverTime(Color lerpedColor, Color lerpedColorBackgr){
		// The camera clear colour follows the background tint so that uncovered areas match the
		// background sprites.
		Camera.main.backgroundColor = lerpedColorBackgr;

		for(int i = 0; i < gameObjsBackgr.Count; i++){
			gameObjsBackgr[i].color = lerpedColorBackgr;
		}

		for(int i = 0; i < gameObjsAll.Count; i++){
			gameObjsAll[i].color = lerpedColor;
		}
	}
}
