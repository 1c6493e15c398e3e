/*
 * Toggles pause with the P key and rewrites Time.timeScale from that flag every frame.
 */
using UnityEngine;

public class Pauser : MonoBehaviour {

	private bool paused = false;
	
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.P))
		{
			paused = !paused;
		}
		if (paused)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
	}
}
