/*
 * On Start, keeps the screen awake and zeroes the saved checkpoints of levels 1 to 20 when
 * GameControl.newGame is 1. It then shows the congratulations popup and fills two progress bars
 * from saved progress. Stars are keyed by level number and checkpoints by level name in
 * PlayerPrefs. Escape returns to the main menu.
 */
using UnityEngine;
using System;

public class ResetEverything : MonoBehaviour 
{
	public GameObject labelProgressionData;
	public GameObject labelSacredObjectsData;
	public UIProgressBar totalProgressBar;
	public UIProgressBar objectsProgressBar;
	public CongratulationsController congrats;
	
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		if(GameControl.newGame == 1)
		{	// Clear current checkpoint
			// Builds the names Level01 to Level20: i=7 gives "Level07", and i=12 gives "Level12".
			for(int i=1;i<=20;i++)
			{
				if(i<10)
					SaveCurrentCheckpoint(new Vector3(0,0,0), String.Format("Level0{0}", i));
				else
					SaveCurrentCheckpoint(new Vector3(0,0,0), String.Format("Level{0}", i)); 			
			}
		}		
		
		congrats.showPopup(true);
		
		// newGame ends up 1, whatever its value on entry.
		GameControl.newGame = 1;
		
		int sacredObjectsCompletion = GameControl.GetSacredObjectCompletionTotal();
		{ // Updating Game Completion
			// The completion score is divided by 100 for the bar; for example, 32 gives 0.32.
			totalProgressBar.value = GetGameCompletion() / 100.0f;			
		}
		
		{ // Updating Sacred Objects relics
			// Float division by 10; for example, 5 objects give 0.5.
			objectsProgressBar.value = sacredObjectsCompletion / 10.0f;			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel ("MainMenu");
		}		
	}
	
	/// <summary>
	/// Each sacred object counts 4 points and each saved star counts 1; for example, 5 objects and
	/// 12 stars give 20 + 12 = 32.
	/// </summary>
	public int GetGameCompletion()
	{
		int sacredObjectsCompletion = GameControl.GetSacredObjectCompletionTotal();
		sacredObjectsCompletion *= 4;
		
		int levelsCompletion = 0;
		
		{
			for (int i = 1; i <= 20; ++i)
			{
				string currentLevel = GameControl.GetLevelNameStatic (i);				
				int stars = LoadLevelStarsCount (i);
				
				levelsCompletion += stars;
			}
		}
		
		return sacredObjectsCompletion + levelsCompletion;
	}
	
	public String GetCurrentLevelPlayed(){
		return PlayerPrefs.GetString ("CURRENT_LEVEL_PLAYED", "Level01");
	}

	public void SaveCurrentCheckpoint(Vector3 checkpointPosition, string levelName)
	{
		// The 000 specifier is ignored for a string argument, so "Level07" gives the key
		// "Level.Level07.CURRENT_CHECKPOINT_X".
		string checkKeyX = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_X", levelName);
		string checkKeyY = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Y", levelName);
    	string checkKeyZ = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Z", levelName);
		PlayerPrefs.SetFloat(checkKeyX, checkpointPosition.x);
		PlayerPrefs.SetFloat(checkKeyY, checkpointPosition.y);
		PlayerPrefs.SetFloat(checkKeyZ, checkpointPosition.z);
	}
	
	private String GetLevelKey(int number)
    {
        // Level 7 maps to "Level.007.StarsCount"; a missing key reads as 0 in LoadLevelStarsCount.
        return string.Format("Level.{0:000}.StarsCount", number);
    }
   
    public int LoadLevelStarsCount(int level)
    {
        return PlayerPrefs.GetInt(GetLevelKey(level), 0); 		
    }
   
    public void SaveLevelStarsCount(int level, int starsCount)
    {
        PlayerPrefs.SetInt(GetLevelKey(level), starsCount);
    }
   
    public void ClearLevelProgress(int level)
    {
        // After deletion, LoadLevelStarsCount falls back to 0 for that level.
        PlayerPrefs.DeleteKey(GetLevelKey(level));
    }
}
