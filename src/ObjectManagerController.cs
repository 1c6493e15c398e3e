using UnityEngine;

/// <summary>
/// Gathers scene managers by root path in Awake. GameControl and HeroSprite must exist at the root;
/// the SoundManager and the four fade objects are optional and stay null when absent.
/// </summary>
public class ObjectManagerController : MonoBehaviour {
	public SoundManager soundManager;
	public GameControl gameControl;
	public CheckPoint checkPointControl;
	public PlayerHealth playerHealth;
	public DayToNight dayToNight;
	public DayToNightWinter dayToNightWinter;
	public NightToDay nightToDay;
	public NightToDayWinter nightToDayWinter;
	// Use this for initialization
	void Awake () {
		if(GameObject.Find ("/SoundManager") != null)
			soundManager = GameObject.Find ("/SoundManager").GetComponent<SoundManager> ();
		gameControl = GameObject.Find ("/GameControl").GetComponent<GameControl> ();
		playerHealth = GameObject.Find ("/HeroSprite").GetComponent<PlayerHealth> ();

		if(GameObject.Find ("/DayToNight") != null)
			dayToNight = GameObject.Find ("/DayToNight").GetComponent<DayToNight> ();

		if(GameObject.Find ("/NightToDay") != null)
			nightToDay = GameObject.Find ("/NightToDay").GetComponent<NightToDay> ();	

		if(GameObject.Find ("/DayToNightWinter") != null)
			dayToNightWinter = GameObject.Find ("/DayToNightWinter").GetComponent<DayToNightWinter> ();

		if(GameObject.Find ("/NightToDayWinter") != null)
			nightToDayWinter = GameObject.Find ("/NightToDayWinter").GetComponent<NightToDayWinter> ();	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
