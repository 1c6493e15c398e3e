/*
 * Holds shared compile-time constants: animation-state codes, effect indices, sound resource
 * paths, scene names, and timing, volume, reward and graphics values. Start and Update are empty,
 * so attaching the class to an object adds no behaviour; members are read as BagConstants followed
 * by the name.
 */
using UnityEngine;

public class BagConstants : MonoBehaviour
{
	/// <summary>
	/// Animation states are the strings "0" to "7", so they compare as text, not as numbers.
	/// </summary>
	public const string idle_once ="0";
	public const string idle_loop ="1";
	public const string victory   ="2";
	public const string defense   ="3";
	public const string damage    ="4";
	public const string attack    ="5";
	public const string defeat    ="6";
	public const string notused   ="7";

	/// <summary>
	/// Effect slots run consecutively from 0 to 6 with no gaps.
	/// </summary>
	public const int slash = 0;
	public const int blood = 1;
	public const int bottom = 2;
	public const int hit = 3;
	public const int entrance = 4;
	public const int death = 5;
	public const int comboBottom = 6;

	public const string NegativeSoundsBasic = "Sounds/Solo Xylophone Negative";
	public const string PositiveSoundsBasic = "Sounds/Solo Xylophone Positive";
	public const string VoiceCounter = "Sounds/VoiceCounter";
	public const string ComboVoices = "Sounds/ComboVoices";
	public const string CombatVoices = "Sounds/CombatVoices";
	public const string MonsterHurt = "Sounds/MonsterHurt";
	public const string MonsterGore = "Sounds/Gore";
	public const string ComboExplosions = "Sounds/ComboExplosions";
	public const string UISounds = "Sounds/UI";
	
	public const int ComboLimit = 5;
	public const int SpecialAttack = 32;

	/// <summary>
	/// Mini-monster counts per set: 100 basic and 50 horror.
	/// </summary>
	public const int basicMiniMonstersAmount = 100;
	public const int horrorMiniMonstersAmount = 50;

	public const string characterResourcesFolder = "Characters";
	public const string horrorCharacterResourcesFolder = "HorrorCharacters";


	public const string defaultCharacterSkinIdentifier = "001";

	public const int defaultArmyRank = 0;
	public const int defaultCoins = 0;
	
	/// <summary>
	/// These are fractions, not percentages: .01f is one hundredth.
	/// </summary>
	public const float defaultHit = .01f;
	public const float defaultMonsterHit = .01f;
	
	public const int coinValue = 5;
	public const int rewardCoinsWin = 100;
	
	public const int waitingTimeForConnectionMin = 5;
	public const int waitingTimeForConnectionMax = 10;
	
	public const int waitingTimeForInvitationMatches = 40;
	
	public const int waitingSync= 5;
	
	public const string multiplayerScene = "MultiplayerScene";
	
	public const string mainmenuScene = "MainMenu";
	public const string settingsScene = "Settings";
	public const string gamePlayScene = "GamePlay";
	
	public const int specialTileJoker = 7;

	public const string soundOn = "Sound: ON";
	public const string soundOff = "Sound OFF";
	
	public const int MULTIPLAYER_TIMER_TIME = 30; 

	/// <summary>
	/// Music is set slightly louder than effects, .25 against .20.
	/// </summary>
	public const float musicVolumeGamePlay = .25f; 
	public const float fxVolumeGamePlay = .20f;

	public const int numberOfTips = 5;

	public const int SHOW_INTERSTITIAL_CHANCE_ENDGAME = 100;

// Graphics: 0 = Low, 2 = Good, 5 = Best
	public const int LOW_GRAPHICS = 0;
	public const int GOOD_GRAPHICS = 2;
	public const int BEST_GRAPHICS = 5;

	public const int totalHats = 10;
	public const int totalWeapons = 6;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	
}
