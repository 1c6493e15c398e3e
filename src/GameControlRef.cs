/*
 * Relays UI button and drag callbacks to the scene's GameControl. That GameControl is found by
 * object name once in Awake. Each handler forwards exactly one call, so the GameControl object
 * must exist before any UI event fires.
 */
using UnityEngine;

public class GameControlRef : MonoBehaviour {

	GameControl gameControl;
	
	void Awake()
	{
		gameControl = GameObject.Find ("GameControl").GetComponent<GameControl>();
	}
	
	public void onClickJump()
	{
		gameControl.ClickJumpButton ();
	}
	
	public void OnDrag(UITexture me)
	{
		gameControl.OnDrag(me);
	}
	
	public void onClickPause()
	{
		gameControl.ClickExitButton ();
	}
	
	public void onClickLeft()
	{
		gameControl.ClickLeftButton ();
	}
	
	public void doNothingLeft()
	{
		gameControl.DoNothingLeft();
	}
	
	public void onClickRight()
	{
		gameControl.ClickRightButton ();
	}
	
	public void doNothingRight()
	{
		gameControl.DoNothingRight();
	}
	
	public void doNothingJump()
	{
		gameControl.doNothingJump();
	}
}
