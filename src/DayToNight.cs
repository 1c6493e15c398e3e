/*
 * Fades the scene from day to a night or cloudy tint: Awake gathers the scene's sprite renderers
 * into background and general lists, Start picks the target tint from the mode flags, and once
 * isActive is set and GameControl is ready a self-restarting coroutine moves both lists and the
 * camera background toward that tint in 30 steps.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class DayToNight : MonoBehaviour
{
	public List<SpriteRenderer> gameObjsAll = new List<SpriteRenderer>();

	public List<SpriteRenderer> gameObjsBackgr = new List<SpriteRenderer>();

	public float duration = 2f;

	private float progressiveTime = 0.2f;

	private Color colorObjective;

	public bool isActive;

	private Color actualColor;

	private Color actualColorBackgr;

	public float actualDuration;

	private Color colorDay = new Color(1f, 1f, 1f);

	private Color colorDayBackgr = new Color(0.30945098f, 0.79407847f, 0.73882353f);

	private Color colorNight = new Color(0.20588236f, 0.20588236f, 0.5882353f);

	private Color colorClosedNight = new Color(0.0882353f, 0.0882353f, 0.54901963f);

	private Color colorCloudy = new Color(0.48039216f, 0.48039216f, 0.5882353f);

	public bool isOpenNight = true;

	public bool isClosedNight;

	public bool isCloudy;

	public float timeSoFar;

	public bool hasBeenActivated;

	private GameControl gameControl;

	public GameObject[] gameObjsInit;

	private bool isActiveInTheBeginning;

	private void Awake()
	{
		this.getAllObjectsSorted();
	}

	private void getAllObjectsSorted()
	{
		// Only active objects are returned; names backgr1 to backgr5 go to the background list,
		// player, enemy and health-bar tags plus a few named objects are skipped, and every other
		// SpriteRenderer is tinted.
		this.gameObjsInit = (FindObjectsOfType(typeof(GameObject)) as GameObject[]);
		foreach (GameObject gameObj in this.gameObjsInit)
		{
			if (gameObj.tag != "Player" && gameObj.tag != "PlayerUpperBody" && gameObj.tag != "Enemy" && gameObj.tag != "PlayerRightBody" && gameObj.tag != "PlayerLeftBody" && gameObj.tag != "healthbarGraphic" && gameObj.GetComponent<SpriteRenderer>() != null)
			{
				if (gameObj.name == "backgr1" || gameObj.name == "backgr2" || gameObj.name == "backgr3" || gameObj.name == "backgr4" || gameObj.name == "backgr5")
				{
					this.gameObjsBackgr.Add(gameObj.GetComponent<SpriteRenderer>());
				}
				else if (gameObj.name != "sign1" && gameObj.name != "Part3" && gameObj.name != "CheckPoint")
				{
					this.gameObjsAll.Add(gameObj.GetComponent<SpriteRenderer>());
				}
			}
		}
		// Nulls the references held in the array; the two lists keep the renderers.
		Array.Clear(this.gameObjsInit, 0, this.gameObjsInit.Length);
	}

	private void Start()
	{
		this.gameControl = GameObject.Find("/GameControl").GetComponent<GameControl>();
		this.actualColor = this.colorDay;
		this.actualColorBackgr = this.colorDayBackgr;
		// Precedence is closed night, then cloudy, then open night.
		if (this.isClosedNight)
		{
			this.colorObjective = new Color(this.colorClosedNight.r, this.colorClosedNight.g, this.colorClosedNight.b);
		}
		else if (this.isCloudy)
		{
			this.colorObjective = new Color(this.colorCloudy.r, this.colorCloudy.g, this.colorCloudy.b);
		}
		else if (this.isOpenNight)
		{
			this.colorObjective = new Color(this.colorNight.r, this.colorNight.g, this.colorNight.b);
		}
		this.timeSoFar = 0f;
	}

	public void ResetColors()
	{
		this.isActive = false;
		this.actualColor = this.colorDay;
		this.actualColorBackgr = this.colorDayBackgr;
		if (this.isClosedNight)
		{
			this.colorNight = this.colorClosedNight;
		}
		else if (this.isCloudy)
		{
			this.colorNight = this.colorCloudy;
		}
	}

	private void Update()
	{
		// isActive is a one-shot request cleared here; while hasBeenActivated is set, a later
		// request starts no second fade.
		if (this.isActive && this.gameControl.isReady && !this.hasBeenActivated)
		{
			this.hasBeenActivated = true;
			this.isActive = false;
			base.StartCoroutine("routineColors");
		}
	}

	private IEnumerator routineColors()
	{
		yield return new WaitForSeconds(0.07f);
		if (this.timeSoFar < 30f)
		{
			// t = 0.2 / 2 = 0.1, so each step closes 10% of the remaining gap: a sprite's red
			// channel goes 1 to 0.9206 on the first step, and after 30 steps about 4% of the gap
			// is left. Lerp clamps t, so a duration from 0 to 0.2 jumps straight to the target.
			Color lerpedColor = Color.Lerp(this.actualColor, this.colorObjective, this.progressiveTime / this.duration);
			Color lerpedColorBackgr = Color.Lerp(this.actualColorBackgr, this.colorObjective, this.progressiveTime / this.duration);
			this.actualColor = lerpedColor;
			this.actualColorBackgr = lerpedColorBackgr;
			this.ChangeColorOverTime(this.actualColor, this.actualColorBackgr);
			this.timeSoFar += 1f;
			// Each step starts a fresh coroutine rather than looping, so 30 steps take a little
			// over 30 × 0.07 = 2.1 seconds.
			base.StartCoroutine("routineColors");
		}
		else
		{
			this.timeSoFar = 0f;
		}
	}

	private void ChangeColorOverTime(Color lerpedColor, Color lerpedColorBackgr)
	{
		// The camera clear color takes the background tint, matching the backgr sprites.
		Camera.main.backgroundColor = lerpedColorBackgr;
		for (int i = 0; i < this.gameObjsBackgr.Count; i++)
		{
			this.gameObjsBackgr[i].color = lerpedColorBackgr;
		}
		for (int j = 0; j < this.gameObjsAll.Count; j++)
		{
			this.gameObjsAll[j].color = lerpedColor;
		}
	}
}
