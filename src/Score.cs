using UnityEngine;

/// <summary>
/// Needs a GUIText on this object and a Player-tagged PlayerControl at Awake.
/// </summary>
public class Score : MonoBehaviour
{
	public int score;						// The player's score.

	private PlayerControl playerControl;	// Reference to the player control script.
	/// <summary>
	/// A taunt chance is rolled only on frames where the score changed. The coroutine runs on
	/// PlayerControl, not here.
	/// </summary>
	private int previousScore = 0;			// The score in the previous frame.
	

	void Awake ()
	{
		// Setting up the reference.
		playerControl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
	}
	
	
	void Update ()
	{
		// Set the text of the GUI to the score.
		guiText.text = "Score: " + score;
		
		// If the score has changed...
		if(previousScore != score)
			// ... play a taunt.
			playerControl.StartCoroutine(playerControl.Taunt());
		
		// Set the previous score to this frame's score.
		previousScore = score;
	}
}
