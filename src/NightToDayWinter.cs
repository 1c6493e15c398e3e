/*
 * Fades collected scene sprites and the main camera background from a night colour toward winter
 * day colours. Awake collects renderers, and ResetColors sets the targets and the night starting
 * colour. A true isActive then makes Update start one chain of up to 30 timed steps, each moving
 * the colours 10% closer and applying them. The filters, step size and timing match NightToDay;
 * only the day colours differ.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NightToDayWinter : MonoBehaviour {
	
	public bool isActive;
	
	private Color colorDay = new Color(0.99607843137254901960784313725490f, 
	                                   0.99607843137254901960784313725490f, 
	                                   0.99607843137254901960784313725490f);
	
	private Color colorDayBackgr = new Color(0.39137254901960784313725490196078f,
	                                         0.93380392156862745098039215686275f, 
	                                         0.87196078431372549019607843137255f);
	
	private Color colorDayRays = new Color(0.27250980392156862745098039215686f, 
	                                       0.52203921568627450980392156862745f, 
	                                       0.51172549019607843137254901960784f);
	
	private Color colorNight = new Color(0.20588235294117647058823529411765f, 
	                                     0.20588235294117647058823529411765f, 
	                                     0.58823529411764705882352941176471f);
	
	private Color colorClosedNight = new Color(0.04901960784313725490196078431373f, 
	                                           0.04901960784313725490196078431373f, 
	                                           0.58823529411764705882352941176471f);
	
	private Color colorCloudy = new Color(0.48039215686274512f, 
	                                      0.48039215686274512f, 
	                                      0.58823529411764705882352941176471f);
	
	/// <summary>
	/// These targets and the current colours hold the default all-zero Color until ResetColors
	/// assigns them.
	/// </summary>
	private Color actualColor;
	private Color actualColorBackgr;
	private Color actualColorRays;
	
	//==================
	
	public float duration = 2f;
	
	public float actualDuration;
	
	public bool isOpenNight = true;
	public bool isClosedNight;
	public bool isCloudy;
	
	private Color colorNow;
	private Color colorNowBackgr;
	private Color colorNowRays;
	
	/// <summary>
	/// Step fraction 0.2 / 2 = 0.1. Example: a channel at 0.2 heading for 1.0 becomes 0.2 + 0.1 ×
	/// 0.8 = 0.28 after one step.
	/// </summary>
	private float progressiveTime = 0.2f;
	
	/// <summary>
	/// Counts steps across the chained coroutines; at 30 the chain stops and the counter returns to
	/// 0 for any later fade.
	/// </summary>
	public float timeSoFar;
	/// <summary>
	/// Update launches the chain only while this is false, and setting it is the first thing the
	/// launch does.
	/// </summary>
	public bool hasBeenActivated;
	
	public List<SpriteRenderer> gameObjsAll = new List<SpriteRenderer> ();
	public List<SpriteRenderer> gameObjsBackgr = new List<SpriteRenderer> ();

	public GameObject[] gameObjsInit;
	
	void Awake(){
		getAllObjectsSorted ();
	}
	
	void getAllObjectsSorted(){
		
		// Only active objects are returned, so renderers that are inactive or created after Awake
		// are not tinted.
		gameObjsInit = FindObjectsOfType (typeof(GameObject)) as GameObject[];
		
		int positionInArray = 0;
		int typesNotUsed = 0;
		
		foreach (GameObject gameObj in gameObjsInit) {
			// Objects tagged as player parts, enemy or health bar are skipped and keep their
			// colours.
			if(gameObj.tag != "Player" && gameObj.tag != "PlayerUpperBody" 
			   && gameObj.tag != "Enemy" && gameObj.tag != "PlayerRightBody" 
			   && gameObj.tag != "PlayerLeftBody" && gameObj.tag != "healthbarGraphic"){

				if(gameObj.GetComponent<SpriteRenderer>() != null){
					// The five backgr names receive the background colour; sign1, Part3 and
					// CheckPoint are left untouched; any other sprite gets the main colour.
					if(gameObj.name == "backgr1" || gameObj.name == "backgr2" 
					   || gameObj.name == "backgr3" || gameObj.name == "backgr4"
					   || gameObj.name == "backgr5"){
						gameObjsBackgr.Add(gameObj.GetComponent<SpriteRenderer>());
					}else if(gameObj.name != "sign1" && gameObj.name != "Part3" 
					         && gameObj.name != "CheckPoint"){
						gameObjsAll.Add(gameObj.GetComponent<SpriteRenderer>());
					}

				}
			}
		}
		
		// Nulls the array's entries once both lists are built.
		System.Array.Clear (gameObjsInit, 0, gameObjsInit.Length);
	}
	
	/// <summary>
	/// There is no Start here: the targets and starting colour are set only by ResetColors, which
	/// GameControl.StartNightTransition calls before it sets isActive. hasBeenActivated stays set.
	/// </summary>
	public void ResetColors(){
		isActive = false;
		actualColor = colorDay;
		actualColorBackgr = colorDayBackgr;
		actualColorRays = colorDayRays;
		
		// Closed night beats cloudy when both flags are set, and the overwrite of colorNight lasts
		// through later resets.
		if (isClosedNight) {
			colorNight = colorClosedNight;
		} else if(isCloudy){
			colorNight = colorCloudy;
		}
		
		// Starting every current colour at night makes the fade run from night toward the winter
		// day targets.
		colorNow = colorNight;
		colorNowBackgr = colorNight;
		colorNowRays = colorNight;
	}
	// Update is called once per frame
	void Update () {
		
		if(isActive && !hasBeenActivated){
			
			hasBeenActivated = true;
			// Clearing isActive turns the flag into a one-shot request.
			isActive = false;
			StartCoroutine ("routineColors");
		}
	}
	
	IEnumerator routineColors(){
		
		yield return new WaitForSeconds (0.07f);
		
		// Example: 30 steps 0.07 seconds apart take about 2.1 seconds plus frame time, leaving
		// about 4% of the starting gap.
		if(timeSoFar < 30){
			Color lerpedColor = Color.Lerp (colorNow, actualColor, progressiveTime/duration);
			Color lerpedColorBackgr = Color.Lerp (colorNowBackgr, actualColorBackgr, progressiveTime/duration);
			Color lerpedColorRays = Color.Lerp (colorNowRays, actualColorRays, progressiveTime/duration);
			
			colorNow = lerpedColor;
			colorNowBackgr = lerpedColorBackgr;
			colorNowRays = lerpedColorRays;
			
			ChangeColorOverTime(colorNow, colorNowBackgr, colorNowRays);
			timeSoFar += 1f;
			
			// The next step is a new coroutine, so the chain continues until timeSoFar reaches 30.
			StartCoroutine("routineColors");
		}else{
			timeSoFar = 0;
		}
	}
	
	void ChangeColorOverTime(Color lerpedColor, Color lerpedColorBackgr, Color lerpedColorRays){
		
		//colors background
		Camera.main.backgroundColor = lerpedColorBackgr;
		
		// Background sprites match the camera background colour.
		for(int i = 0; i < gameObjsBackgr.Count; ++i)
		{
			gameObjsBackgr[i].color = lerpedColorBackgr;
		}

		// Remaining collected sprites take the main colour.
		for(int i = 0; i < gameObjsAll.Count; ++i)
		{
			gameObjsAll[i].color = lerpedColor;
		}
	}
}
