/*
 * Drives one level scene: it decides in Awake whether the scene is a fresh start or a reload, sets
 * up the touch HUD in Start, and turns button and back-key input into PlayerControl calls and
 * popup changes. Progress lives in PlayerPrefs and outlasts scene reloads: deaths, stars, coins,
 * checkpoint position, the night flag and the sacred-object flags. The static newGame field
 * carries the fresh-or-reload choice across a reload, and Awake clears it once it has run. On a
 * fresh start Awake saves the hero's scene position as the checkpoint, and Start then reads that
 * checkpoint back to place the hero and camera. Most other members are thin PlayerPrefs getters
 * and setters, and several are static so that other scripts can call them without a GameControl
 * instance.
 */
using System;
using System.Collections;
using Reign;
using UnityEngine;

public class GameControl : MonoBehaviour {
	/// <summary>
	/// Static, so its value survives Application.LoadLevel. It starts at 1 for the first scene of a
	/// run, Awake sets it to 0, and the reload methods also set it to 0, so a reloaded level keeps
	/// its deaths and checkpoint.
	/// </summary>
	public static int newGame = 1;
	public UICamera camera;
	
	public Texture btnLeftTexture;
	public Texture btnRightTexture;
	public Texture btnPauseTexture;
	public Texture btnJumpTexture;
	/// <summary>
	/// Static position that Start sets from the saved checkpoint; Awake also sets it from the
	/// hero's scene position on a fresh start or after all lives are spent.
	/// </summary>
	public static Vector3 initialPlayerPosition;
	
	//Variables
	private GameObject player;
	/// <summary>
	/// Public so that the UI event wiring can see it; while neither direction flag is set, Update
	/// calls DoNothing every frame.
	/// </summary>
	public bool pressedLeftButton;
	public bool pressedRightButton;
	private bool isStoppedPlayer;
	
	//Menu
	private GameObject uiroot;
	
	// HACKS para evitar los metodos weirdos del drag en unity
	private int releaseForced;
	/// <summary>
	/// pressForced and pressForcedReal work as a handshake in OnDrag: OnDrag sets them to 1 and 0,
	/// and the DoNothingLeft or DoNothingRight handlers flip them to 0 and 1.
	/// </summary>
	private int pressForced;
	private int pressForcedReal;
	
	//Stars
	private UITexture star1Icon;
	/// <summary>
	/// Each star and heart slot has two icons, a filled one and a hidden one, and redrawGUI keeps
	/// exactly one of each pair enabled.
	/// </summary>
	private UITexture star2Icon;
	private UITexture star3Icon;
	private UITexture star1HiddenIcon;
	private UITexture star2HiddenIcon;
	private UITexture star3HiddenIcon;
	
	//Hearts
	private UITexture heart1Icon;
	private UITexture heart2Icon;
	private UITexture heart3Icon;
	private UITexture heart1HiddenIcon;
	private UITexture heart2HiddenIcon;
	private UITexture heart3HiddenIcon;
	
	/// <summary>
	/// These hold either the normal or the Winter variants of the buttons, chosen in Start by level
	/// number, so every later color change hits the buttons that are on screen.
	/// </summary>
	private GameObject leftButtonGO;
	private GameObject rightButtonGO;
	private GameObject jumpButtonGO;
	
	/// <summary>
	/// Turns true only at the end of Start, after the HUD, specials and player position are set up;
	/// an early return for a missing UI Root leaves it false.
	/// </summary>
	public bool isReady = false;
	private GameObject labelCoins;

	AsyncOperation async;
    /// <summary>
    /// Coroutine that starts an asynchronous scene load, stores the operation in async, and resumes
    /// once the load has finished.
    /// </summary>
    IEnumerator LoadALevel(string levelName)
    {
        async = Application.LoadLevelAsync(levelName);
        yield return async;
    }
	
	private void Awake() 
	{
		// Zeroes the drag handshake counters, and stops the screen from dimming while a level
		// runs.
		releaseForced = 0;
		pressForced = 0;
		pressForcedReal = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// Fresh start: clears this level's stars, coins, deaths, continue flag and night trigger,
		// then takes the hero's position in the scene as the first checkpoint.
		if(newGame==1)
		{
			Debug.Log("SHOW INTERSTITIAL!!");
			AdsServerCL.setShowInterstitial(true);
			Debug.Log("END SHOW INTERSTITIAL!!");
			ResetStars(Application.loadedLevelName);
			ResetCoins(Application.loadedLevelName);
			
			PlayerPrefs.SetInt("CONTINUED_LEVEL", 0);
			ResetDeaths();
			
			SetTriggerNight(0);
			// Looked up by absolute path, so the hero object must sit at the scene root with this
			// exact name.
			initialPlayerPosition = GameObject.Find("/HeroSprite").transform.position;
			SaveCurrentCheckpoint(GameObject.Find ("/HeroSprite").transform.position, Application.loadedLevelName);
			//For scene restart
			SaveCurrentLevelPlayed(Application.loadedLevelName);
			
			
			// The tutorial object is found by name only in the first level; Find on the child
			// throws if "Tutorial" is missing, so the null check covers only a missing
			// TutorialScript child.
			if (Application.loadedLevelName == "Level01"){
				GameObject tutorial = GameObject.Find("Tutorial").transform.Find("TutorialScript").gameObject;
				if (tutorial != null){
					tutorial.SetActive(true);
				}
			}
		}
		else{
			// Reload path: a night that was triggered before the reload is restarted at once, so
			// the scene doesn't go back to day.
			int currentDeaths = GetDeaths();
			if (GetTriggerNight() == 1){
				StartNightTransition();
			}
			
			// Lives left are 3 minus deaths; at 0 or fewer, for example 3 deaths, the level
			// restarts from scratch. The night trigger and the tutorial are left as they are.
			if ((getTotalLifes() - GetDeaths()) <= 0){
				ResetStars(Application.loadedLevelName);
				ResetCoins(Application.loadedLevelName);
				
				PlayerPrefs.SetInt("CONTINUED_LEVEL", 0);
				ResetDeaths();
				
				initialPlayerPosition = GameObject.Find("/HeroSprite").transform.position;
				SaveCurrentCheckpoint(GameObject.Find ("/HeroSprite").transform.position, Application.loadedLevelName);
				//For scene restart
				SaveCurrentLevelPlayed(Application.loadedLevelName);
			}
		}
		// Cleared on every Awake, so any later reload takes the else branch unless something sets
		// newGame back to 1.
		newGame = 0;
	}
	
	/// <summary>
	/// Turns the level's day/night transition on: the night trigger calls it, and Awake again on a
	/// reload after night was triggered. NightToDayWinter has no Start, so its colours are reset
	/// here before its first activation.
	/// </summary>
	public void StartNightTransition(){
		GameObject day;
		// Either object may be missing and either may carry the normal or the Winter component, so
		// each case is checked on its own and only the components found are switched on.
		if (GameObject.Find("DayToNight") != null){
			day = GameObject.Find("DayToNight");
			if (day.GetComponent<DayToNight>() != null){
				day.GetComponent<DayToNight>().isActive = true;
				day.GetComponent<DayToNight>().enabled = true;
			}
			if (day.GetComponent<DayToNightWinter>() != null){
				day.GetComponent<DayToNightWinter>().isActive = true;
				day.GetComponent<DayToNightWinter>().enabled = true;
			}
		}
		if (GameObject.Find("NightToDay") != null){
			day = GameObject.Find("NightToDay");
			
			if (day.GetComponent<NightToDay>() != null){
				day.GetComponent<NightToDay>().isActive = true;
				day.GetComponent<NightToDay>().enabled = true;
			}
			if (day.GetComponent<NightToDayWinter>() != null){
				if (!day.GetComponent<NightToDayWinter>().hasBeenActivated)
					day.GetComponent<NightToDayWinter>().ResetColors();
				day.GetComponent<NightToDayWinter>().isActive = true;
				day.GetComponent<NightToDayWinter>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Fixed at three lives, which matches the three heart icons that redrawGUI fills.
	/// </summary>
	public int getTotalLifes(){
		return 3;
	}
	
	private void Start () {
		bool initializingPlayerPosition = false;
		uiroot = GameObject.Find("UI Root");
		if (uiroot == null){
			Debug.LogError("FALTA UIROOT EN ESTA ESCENA!!");
			return;
		}
		
		// Levels 1 to 10 keep the normal buttons, and any number above 10 uses the Winter set;
		// unknown scene names count as 21 and so get Winter.
		if (GetLevelNumberByName(Application.loadedLevelName) <= 10){
			uiroot.transform.Find("Panel - GameUI/LeftButtonWinter").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/RightButtonWinter").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/JumpButtonWinter").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/PauseButtonWinter").gameObject.SetActive(false);
			
			leftButtonGO = uiroot.transform.Find("Panel - GameUI/LeftButton").gameObject;
			rightButtonGO = uiroot.transform.Find("Panel - GameUI/RightButton").gameObject;
			jumpButtonGO = uiroot.transform.Find("Panel - GameUI/JumpButton").gameObject;
		}
		else{
			
			uiroot.transform.Find("Panel - GameUI/LeftButton").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/RightButton").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/JumpButton").gameObject.SetActive(false);
			uiroot.transform.Find("Panel - GameUI/PauseButton").gameObject.SetActive(false);
			
			leftButtonGO = uiroot.transform.Find("Panel - GameUI/LeftButtonWinter").gameObject;
			rightButtonGO = uiroot.transform.Find("Panel - GameUI/RightButtonWinter").gameObject;
			jumpButtonGO = uiroot.transform.Find("Panel - GameUI/JumpButtonWinter").gameObject;
		}
		
		heart1Icon = uiroot.transform.Find("Panel - GameUI/Heart1").GetComponent<UITexture>();
		
		heart2Icon = uiroot.transform.Find("Panel - GameUI/Heart2").GetComponent<UITexture>();
		
		heart3Icon = uiroot.transform.Find("Panel - GameUI/Heart3").GetComponent<UITexture>();

		heart1HiddenIcon = uiroot.transform.Find("Panel - GameUI/Heart1Hidden").GetComponent<UITexture>();
		
		heart2HiddenIcon = uiroot.transform.Find("Panel - GameUI/Heart2Hidden").GetComponent<UITexture>();
		
		heart3HiddenIcon = uiroot.transform.Find("Panel - GameUI/Heart3Hidden").GetComponent<UITexture>();
		
		star1Icon = uiroot.transform.Find("Panel - GameUI/Star1").GetComponent<UITexture>();
		
		star2Icon = uiroot.transform.Find("Panel - GameUI/Star2").GetComponent<UITexture>();
		
		star3Icon = uiroot.transform.Find("Panel - GameUI/Star3").GetComponent<UITexture>();
		
		star1HiddenIcon = uiroot.transform.Find("Panel - GameUI/Star1Hidden").GetComponent<UITexture>();
		
		star2HiddenIcon = uiroot.transform.Find("Panel - GameUI/Star2Hidden").GetComponent<UITexture>();
		
		star3HiddenIcon = uiroot.transform.Find("Panel - GameUI/Star3Hidden").GetComponent<UITexture>();
		
		labelCoins = uiroot.transform.Find("Panel - GameUI/Coins/LabelCoins").gameObject;

		// Must follow the icon lookups above, because redrawGUI dereferences those fields.
		redrawGUI ("stars");
		redrawGUI ("coins");
		redrawGUI ("level");
		redrawGUI ("hearts");
		
		pressedLeftButton = false;
		pressedRightButton = false;
		isStoppedPlayer = true;
		
		player = GameObject.Find("HeroSprite");
		// Looked up by plain name here, unlike the absolute path in Awake; later input methods use
		// this reference without a null check.
		player.GetComponent<PlayerControl>().enablePlayer();
		
		LoadSpecialStarsInMap(Application.loadedLevelName);
		LoadSpecialObjectsInMap(Application.loadedLevelName);

		// Keys are built from the scene name, so a checkpoint saved in Awake during this same
		// scene load is already there.
		initialPlayerPosition = LoadCurrentCheckpoint(Application.loadedLevelName);
		// A saved position is treated as missing when x or y is exactly 0, so a checkpoint lying
		// on either axis is not restored and the hero keeps its scene position.
		if (initialPlayerPosition.x != 0 && initialPlayerPosition.y != 0){
			initializingPlayerPosition = true;
		}
		else{
			Debug.Log("GameControl.Start - NO CARGA PORQUE INITIALPLAYERPOSITION VALE " + initialPlayerPosition);
		}
		
		if (initializingPlayerPosition)
		{
			Debug.Log("GameControl.Start - INITIALIZING PLAYER POSITION a " + initialPlayerPosition);
			player.transform.position = initialPlayerPosition;
			
			// The camera follows the hero's x and y and keeps a fixed z.
			GameObject.Find("/_mainCamera").transform.position = new Vector3(initialPlayerPosition.x, initialPlayerPosition.y, -17.26785f);
		}
		
		isReady = true;
	}
	
	/// <summary>
	/// Redraws one part of the HUD picked by type: "stars", "coins", "level" or "hearts"; any other
	/// string changes nothing.
	/// </summary>
	public void redrawGUI(string type){
		if (type == "stars"){
			//start stars
			int specialstar1 = GetStar(Application.loadedLevelName, "specialstar1");
			int specialstar2 = GetStar(Application.loadedLevelName, "specialstar2");
			int specialstar3 = GetStar(Application.loadedLevelName, "specialstar3");
			
			// Each star key is 0 or 1 when set by AddStars, so the total runs from 0 to 3. Slots
			// fill in order: with 2 stars, slots 1 and 2 are filled and slot 3 stays hidden,
			// whichever stars were found.
			int totalStars = specialstar1 + specialstar2 + specialstar3;
			
			// ESTRELLAS TRANSPARENTES
			star1HiddenIcon.enabled = true;
			star1Icon.enabled = false;
			star2HiddenIcon.enabled = true;
			star2Icon.enabled = false;
			star3HiddenIcon.enabled = true;
			star3Icon.enabled = false;
			
			// ESTRELLAS DE VERDAD
			if (totalStars >= 1){
				star1HiddenIcon.enabled = false;
				star1Icon.enabled = true;
			}
			if (totalStars >= 2){
				star2HiddenIcon.enabled = false;
				star2Icon.enabled = true;
			}
			if (totalStars >= 3){
				star3HiddenIcon.enabled = false;
				star3Icon.enabled = true;
			}
		}
		if (type == "coins"){
			//Coins
			int coins = GetCoins(Application.loadedLevelName);
			labelCoins.GetComponent<UILabel>().text = coins.ToString();
			
		}
		if (type == "level"){
			//Level Title
			int level = GetLevelNumberByName(Application.loadedLevelName);
			string levelTitle;
			// For example, Level07 gives " Level 7", with the leading space kept.
			levelTitle = " Level " + level;
			uiroot.transform.Find("Panel - GameUI").transform.Find("LabelLevel").GetComponent<UILabel>().text = levelTitle;
		}
		if (type == "hearts"){
			int deaths = GetDeaths();
			//Vidas
			heart1HiddenIcon.enabled = true;
			heart1Icon.enabled = false;
			heart2HiddenIcon.enabled = true;
			heart2Icon.enabled = false;
			heart3HiddenIcon.enabled = true;
			heart3Icon.enabled = false;
			
			// Hearts empty from slot 3 down. 0 deaths shows all three, 1 death shows hearts 1 and
			// 2, 2 deaths shows only heart 1, and 3 or more show none.
			if (deaths <= 0){
				heart3HiddenIcon.enabled = false;
				heart3Icon.enabled = true;
			}
			if (deaths <= 1){
				heart2HiddenIcon.enabled = false;
				heart2Icon.enabled = true;
			}
			if (deaths <= 2){
				heart1HiddenIcon.enabled = false;
				heart1Icon.enabled = true;
			}
			
		}
	}
	
	private void Update () {
		// Sends the idle command to the player every frame in which no direction is held.
		if (!pressedLeftButton && !pressedRightButton){
			DoNothing();
		}
		// The back key closes the topmost popup in a fixed order: pause, then stats, continue and
		// special; with none open, it opens the pause popup.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// CAPTURA EL BOTON BACK DE ANDROID
			if (isPausePopupShown()){
				hidePausePopup();
			}
			else if (isStatsPopupShown()){
				// Restores the time scale to 1 before leaving the level, so the menu scene does
				// not start with a changed time scale.
				Time.timeScale = 1.0f;
				Application.LoadLevel("LevelSelection");
			}
			else if (isContinuePopupShown()){
				Time.timeScale = 1.0f;
				Application.LoadLevel("LevelSelection");
			}
			else if (isSpecialPopupShown()){
				Time.timeScale = 1.0f;
				hideSpecialPopup();
			}
			else{
				showPausePopup();
			}
		}
	}
	
	public void DoNothingRight(){
		Debug.Log("DONOTHINGRIGHT");
		
		// Marks the real release in the drag handshake, so that OnDrag skips its replayed press
		// when this handler ran from onDragEnd.
		pressForcedReal = 1;
		pressForced = 0;
		
		pressedLeftButton = false;
		pressedRightButton = false;
		
		// Both direction buttons go back to the idle alpha of 100/255; a pressed button uses
		// 150/255.
		leftButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
		rightButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
	}

	public void DoNothingLeft(){
		Debug.Log("DONOTHINGLEFT");
		
		pressForcedReal = 1;
		pressForced = 0;
		
		pressedLeftButton = false;
		pressedRightButton = false;
		
		leftButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
		rightButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
	}
	
	public void doNothingJump(){
		jumpButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
	}
	
	/// <summary>
	/// Runs the button's onDragEnd handlers first. If those handlers set pressForcedReal to 1, for
	/// example through DoNothingLeft or DoNothingRight, the press is over and nothing more happens.
	/// Otherwise the flags are still 1 and 0, and the onPress handlers run, so the finger keeps
	/// holding the button while it drags.
	/// </summary>
	public void OnDrag(UITexture me){
		
		pressForced = 1;
		pressForcedReal = 0;

		EventDelegate.Execute(me.transform.GetComponent<UIEventTrigger>().onDragEnd);
		if (pressForced == 1 && pressForcedReal == 0){
			EventDelegate.Execute(me.transform.GetComponent<UIEventTrigger>().onPress);
		}
	}
	
	/// <summary>
	/// Ends the drag on both direction buttons and then releases both, whichever one the finger
	/// left, so neither stays held.
	/// </summary>
	public void OnDragOut(GameObject leftButton, GameObject rightButton){
		
		Debug.Log("ENTRO DRAGOUT");
		
		EventDelegate.Execute(leftButton.GetComponent<UIEventTrigger>().onDragEnd);
		EventDelegate.Execute(rightButton.GetComponent<UIEventTrigger>().onDragEnd);
		
		EventDelegate.Execute(leftButton.GetComponent<UIEventTrigger>().onRelease);
		EventDelegate.Execute(rightButton.GetComponent<UIEventTrigger>().onRelease);
	}
	
	/// <summary>
	/// Clears only the left flag and leaves the colors alone; with both flags false, Update starts
	/// sending the idle command.
	/// </summary>
	public void DoNothingLeftDragOut(){
		
		Debug.Log("DONOTHINGLEFTDRAGOUT");
		pressedLeftButton = false;
	}

	public void DoNothingRightDragOut(){
		
		Debug.Log("DONOTHINGRIGHTDRAGOUT");
		pressedRightButton = false;
	}
	
	public void DoNothing(){
		if (player == null){
			return;
		}

		// Skips the call when the hero has no PlayerControl component.
		if (player.GetComponent<PlayerControl>() != null)
			player.GetComponent<PlayerControl>().doNothing();
	}
	
	public void ClickLeftButton(){
		Debug.Log("CLICKLEFTBUTTON");
		
		// Setting one direction clears the other, so at most one direction flag is true at a time.
		pressedLeftButton = true;
		pressedRightButton = false;
		
		player.GetComponent<PlayerControl>().doLeft();
		
		leftButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 150.0f/255.0f);
		rightButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
	}
	
	public void ClickRightButton(){
		pressedLeftButton = false;
		pressedRightButton = true;
		
		player.GetComponent<PlayerControl>().doRight();
		
		leftButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 100.0f/255.0f);
		rightButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 150.0f/255.0f);
	}
	
	public void ClickJumpButton()
	{
		player.GetComponent<PlayerControl>().DoJump();
		jumpButtonGO.GetComponent<UITexture>().color = new Color (1.0f, 1.0f, 1.0f, 150.0f/255.0f);
	}

	public void ClickExitButton() 
	{
		// Hides the game HUD before the pause popup opens, in the same way as showPausePopup;
		// hidePausePopup shows the HUD again.
		transform.Find("/UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(false);
		transform.Find("/UI Root").transform.Find("Panel - Pause Popup").GetComponent<PausePopupController>().showPopup();
	}
	
	public void hidePausePopup() 
	{
		GameObject.Find("/UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(true);
		GameObject.Find("/UI Root").transform.Find("Panel - Pause Popup").GetComponent<PausePopupController>().hidePopup();
	}
	public void hideSpecialPopup() 
	{
		GameObject.Find("/UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(true);
		GameObject.Find("/UI Root").transform.Find("Panel - Special Popup").GetComponent<SpecialPopupController>().hidePopup();
	}
	public bool isPausePopupShown() 
	{
		// Each popup counts as shown when its panel is active in the hierarchy, so an inactive
		// parent also makes it count as hidden.
		return GameObject.Find("/UI Root").transform.Find("Panel - Pause Popup").gameObject.activeInHierarchy;
	}
	
	public bool isStatsPopupShown() 
	{
		return GameObject.Find("/UI Root").transform.Find("Panel - Stats Popup").gameObject.activeInHierarchy;
	}
	
	public bool isContinuePopupShown() 
	{
		return GameObject.Find("/UI Root").transform.Find("Panel - Continue Popup").gameObject.activeInHierarchy;
	}
	
	public bool isSpecialPopupShown() 
	{
		return GameObject.Find("/UI Root").transform.Find("Panel - Special Popup").gameObject.activeInHierarchy;
	}
	
	public void showPausePopup() 
	{
		GameObject.Find("/UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(false);
		GameObject.Find("/UI Root").transform.Find("Panel - Pause Popup").GetComponent<PausePopupController>().showPopup();
	}
	
	public void showGameStats(int level, int stars) 
	{
		GameObject.Find("/UI Root").transform.Find("Panel - GameUI").transform.gameObject.SetActive(false);
		// Note that the order is swapped: this method takes level and then stars, but it passes
		// stars and then level to the popup.
		GameObject.Find("/UI Root").transform.Find("Panel - Stats Popup").GetComponent<GameStatsPopupController>().showPopup(stars, level);
	}
	
	public void showContinueGame() 
	{
		GameObject.Find("/UI Root").transform.Find("Panel - Continue Popup").GetComponent<SharePopupController>().showPopup();
	}
	
	private void OnGUI() {
	}
	
	/// <summary>
	/// Each sacred object's flag is kept under its bare name as a PlayerPrefs key, one object for
	/// every two levels.
	/// </summary>
	public static void ResetSacredObjectsCompletion(){
		SetSacredObjectCompletion("crystal", 0);
		SetSacredObjectCompletion("ring", 0);
		SetSacredObjectCompletion("tombstone", 0);
		SetSacredObjectCompletion("star", 0);
		SetSacredObjectCompletion("dice", 0);
		SetSacredObjectCompletion("teardrop", 0);
		SetSacredObjectCompletion("key", 0);
		SetSacredObjectCompletion("bomb", 0);
		SetSacredObjectCompletion("hourglass", 0);
		SetSacredObjectCompletion("diamond", 0);
	}
	
	/// <summary>
	/// Sums the stored flags; when each is 0 or 1 the result runs from 0 to 10, and 10 means every
	/// object is collected.
	/// </summary>
	public static int GetSacredObjectCompletionTotal(){
		return GetSacredObjectCompletion("crystal") +
			GetSacredObjectCompletion("ring") +
			GetSacredObjectCompletion("tombstone") +
			GetSacredObjectCompletion("star") +
			GetSacredObjectCompletion("dice") +
			GetSacredObjectCompletion("teardrop") +
			GetSacredObjectCompletion("key") +
			GetSacredObjectCompletion("bomb") +
			GetSacredObjectCompletion("hourglass") +
			GetSacredObjectCompletion("diamond");
	}
	
	public static int GetSacredObjectCompletion(string sacredObject){
		return PlayerPrefs.GetInt(sacredObject, 0);
	}
	
	public static void SetSacredObjectCompletion(string sacredObject, int isCompleted){
		PlayerPrefs.SetInt(sacredObject, isCompleted);
	}
	
	public void DoDummy(){
	}

	public static bool isTheGameFullyCompleted(){
		
		bool gameFullyCompleted = true;
		// Checks levels 1 to 20 under keys such as "Level.001.StarsCount". Full completion needs
		// at least 3 stars in every level, and one level with 2 or fewer makes the result false.
		for (int i = 1; i <= 20; i++){
			string key = string.Format("Level.{0:000}.StarsCount", i);
			int numStars = PlayerPrefs.GetInt(key, 0);
			
			if (numStars <= 2){
				gameFullyCompleted = false;
			}
		}
		return gameFullyCompleted;
	}
	
	public static bool isTheGameCompleted(){
		
		bool gameCompleted = true;
		// Same loop as above, but a level counts once it has at least one star; any level at 0
		// makes the result false.
		for (int i = 1; i <= 20; i++){
			string key = string.Format("Level.{0:000}.StarsCount", i);
			int numStars = PlayerPrefs.GetInt(key, 0);
			
			if (numStars <= 0){
				gameCompleted = false;
			}
		}
		return gameCompleted;
	}
	
	
	public void reloadGameFromContinue(bool fromRate)
	{
		Time.timeScale = 1.0f;
		
		// With newGame at 0, the reloaded scene's Awake keeps the deaths and the checkpoint and
		// only resets when all lives are spent.
		newGame = 0;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public static void ReloadGameFromContinueGame(){
		Time.timeScale = 1.0f;
		// Gives one life back before the reload, so the Awake check of lives left can pass.
		int deaths = PlayerPrefs.GetInt("DEATHS", 0);
		deaths--;
		PlayerPrefs.SetInt("DEATHS", deaths);
		
		newGame = 0;
		// The scene switch finishes after this frame, so the line below still runs against the
		// scene that is loaded now. The new scene's Start then loads the checkpoint again and sets
		// the position anyway.
		Application.LoadLevel(Application.loadedLevel);
		
		initialPlayerPosition = GameObject.Find("GameControl").GetComponent<GameControl>().LoadCurrentCheckpoint(Application.loadedLevelName);
	}
	
	public void SaveCurrentLevelPlayed(string levelName){
		PlayerPrefs.SetString("CURRENT_LEVEL_PLAYED", levelName);
	}
	
	public static string GetCurrentLevelPlayedStatic(){
		return PlayerPrefs.GetString("CURRENT_LEVEL_PLAYED", string.Empty);
	}
	
	public static void setHasContinuedLevelAlready(){
		PlayerPrefs.SetInt("CONTINUED_LEVEL", 1);
	}
	
	public static bool getHasContinuedLevelAlready(){
		int hasContinued = PlayerPrefs.GetInt("CONTINUED_LEVEL", 0);
		// Only a stored value of exactly 1 counts as true; a missing key or any other value gives
		// false.
		if (hasContinued == 1){
			return true;
		}else{
			return false;
		}
	}
	
	public static void setIsTheAppRated(bool isRated){
		if (isRated){
			PlayerPrefs.SetInt("APP_RATED", 1);
		}else{
			PlayerPrefs.SetInt("APP_RATED", 0);
		}
	}
	
	public static bool getIsTheAppRated(){
		int hasContinued = PlayerPrefs.GetInt("APP_RATED", 0);
		if (hasContinued == 1){
			return true;
		}else{
			return false;
		}
	}
	
	public static void setIsTheAppSharedInFB(bool isRated){
		if (isRated){
			PlayerPrefs.SetInt("APP_SHARED_IN_FB", 1);
		}else{
			PlayerPrefs.SetInt("APP_SHARED_IN_FB", 0);
		}
	}
	
	public static bool getIsTheAppSharedInFB(){
		int hasContinued = PlayerPrefs.GetInt("APP_SHARED_IN_FB", 0);
		if (hasContinued == 1){
			return true;
		}else{
			return false;
		}
	}
	
	public string GetCurrentLevelPlayed(){
		return GetCurrentLevelPlayedStatic();
	}
	
	public void SaveCurrentCheckpoint(Vector3 checkpointPosition, string levelName){
		// Because levelName is a string, the "000" format has no effect, so "Level03" gives the
		// key "Level.Level03.CURRENT_CHECKPOINT_X". LoadCurrentCheckpoint builds the same keys.
		string checkpointPositionXKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_X",levelName);
		string checkpointPositionYKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Y",levelName);
		string checkpointPositionZKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Z",levelName);
		Debug.Log("GameControl.SaveCurrentCheckpoint: " + checkpointPosition + " for keys: " + checkpointPositionXKey + ", " + checkpointPositionYKey + ", " + checkpointPositionZKey);
		PlayerPrefs.SetFloat(checkpointPositionXKey, checkpointPosition.x);
		PlayerPrefs.SetFloat(checkpointPositionYKey, checkpointPosition.y);
		PlayerPrefs.SetFloat(checkpointPositionZKey, checkpointPosition.z);
	}
	
	public Vector3 LoadCurrentCheckpoint(string levelNumber){
		string checkpointPositionXKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_X",levelNumber);
		string checkpointPositionYKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Y",levelNumber);
		string checkpointPositionZKey = string.Format("Level.{0:000}.CURRENT_CHECKPOINT_Z",levelNumber);
		Debug.Log("GameControl.PRELoadCurrentCheckpoint: ");
		// An unsaved coordinate reads as 0, which Start then treats as no checkpoint.
		float x = PlayerPrefs.GetFloat(checkpointPositionXKey, 0);
		float y = PlayerPrefs.GetFloat(checkpointPositionYKey, 0);
		float z = PlayerPrefs.GetFloat(checkpointPositionZKey, 0);
		Debug.Log("GameControl.LoadCurrentCheckpoint: " + x + ", " + y + ", " + z + " for keys: " + checkpointPositionXKey + ", " + checkpointPositionYKey + ", " + checkpointPositionZKey);
		Vector3 checkpointPosition = new Vector3(x, y, z);
		return checkpointPosition;
	}
	
	public int GetStar(string levelName, string starname){
		// Stars are kept per level and per star name, for example "STARS.Level02.specialstar1",
		// with 1 meaning collected.
		return PlayerPrefs.GetInt(string.Format("STARS.{0}.{1}", levelName, starname), 0);
	}
	public int GetCoins(string levelName){
		return PlayerPrefs.GetInt(string.Format("{0}.COINS", levelName), 0);
	}
	
	public int GetDeaths(){
		return PlayerPrefs.GetInt("DEATHS", 0);
	}
	
	public void AddDeaths(int amount){
		int deaths = PlayerPrefs.GetInt("DEATHS", 0);
		deaths += amount;
		// Clamps at 0, so passing a negative amount can take away deaths but never makes the count
		// negative.
		if (deaths < 0){
			deaths = 0;
		}
		PlayerPrefs.SetInt("DEATHS", deaths);
	}
	
	public void AddCoins(int amount, string levelName){	
		// An amount of -99 sets the level's coin count to 0 instead of adding to it.
		if (amount != -99)
		{
			int coins = PlayerPrefs.GetInt(String.Format("{0}.COINS",levelName),0);
			coins += amount;
			PlayerPrefs.SetInt(String.Format("{0}.COINS",levelName),coins);
		} 
		else
		{
			PlayerPrefs.SetInt(String.Format("{0}.COINS",levelName),0);
		}
	}
	
	/// <summary>
	/// Turns "Level01" to "Level21" into 1 to 21; any other name also gives 21.
	/// </summary>
	public static int GetLevelNumberByNameStatic(string levelName){
		if (levelName == "Level01"){
			return 1;
		} else if (levelName == "Level02"){
			return 2;
		} else if (levelName == "Level03"){
			return 3;
		} else if (levelName == "Level04"){
			return 4;
		} else if (levelName == "Level05"){
			return 5;
		} else if (levelName == "Level06"){
			return 6;
		} else if (levelName == "Level07"){
			return 7;
		} else if (levelName == "Level08"){
			return 8;
		} else if (levelName == "Level09"){
			return 9;
		} else if (levelName == "Level10"){
			return 10;
		} else if (levelName == "Level11"){
			return 11;
		} else if (levelName == "Level12"){
			return 12;
		} else if (levelName == "Level13"){
			return 13;
		} else if (levelName == "Level14"){
			return 14;
		} else if (levelName == "Level15"){
			return 15;
		} else if (levelName == "Level16"){
			return 16;
		} else if (levelName == "Level17"){
			return 17;
		} else if (levelName == "Level18"){
			return 18;
		} else if (levelName == "Level19"){
			return 19;
		} else if (levelName == "Level20"){
			return 20;
		} else if (levelName == "Level21"){
			return 21;
		}
		return 21;
	}
	
	public int GetLevelNumberByName(string levelName){
		return GetLevelNumberByNameStatic(levelName);
	}
	
	public string GetLevelName(int level){
		return GetLevelNameStatic(level);
	}
	
	public int GetTriggerNight(){
		return PlayerPrefs.GetInt("TRIGGER_NIGHT", 0);
	}
	
	public void SetTriggerNight(int state){
		PlayerPrefs.SetInt("TRIGGER_NIGHT", state);
	}
	
	public static string GetLevelNameStatic(int level) {
		// Pads one-digit numbers, so 5 gives "Level05" and 12 gives "Level12".
		if (level < 10){
			return string.Format("Level0{0}", level);
		} else {
			return string.Format("Level{0}", level);
		}
	}
	
	public void ResetDeaths() {
		PlayerPrefs.SetInt("DEATHS", 0);
	}
	
	public void ResetCoins(string levelName) {
		PlayerPrefs.SetInt(String.Format("{0}.COINS",levelName), 0);
	}
	
	public void LoadSpecialObjectsInMap(string levelName){

		Transform specialObject3D = null;
		string sacredObject = string.Empty;
		
		
		// The object is chosen from the loaded scene's name, not from the levelName argument, with
		// two consecutive levels sharing each object; Level21 and unknown names match none of
		// these checks.
		if (Application.loadedLevelName == "Level01" || Application.loadedLevelName == "Level02"){
			sacredObject = "crystal";
		}
		if (Application.loadedLevelName == "Level03" || Application.loadedLevelName == "Level04"){
			sacredObject = "ring";
		}
		if (Application.loadedLevelName == "Level05" || Application.loadedLevelName == "Level06"){
			sacredObject = "tombstone";
		}
		if (Application.loadedLevelName == "Level07" || Application.loadedLevelName == "Level08"){
			sacredObject = "star";
		}
		if (Application.loadedLevelName == "Level09" || Application.loadedLevelName == "Level10"){
			sacredObject = "dice";
		}
		if (Application.loadedLevelName == "Level11" || Application.loadedLevelName == "Level12"){
			sacredObject = "teardrop";
		}
		if (Application.loadedLevelName == "Level13" || Application.loadedLevelName == "Level14"){
			sacredObject = "key";
		}
		if (Application.loadedLevelName == "Level15" || Application.loadedLevelName == "Level16"){
			sacredObject = "bomb";
		}
		if (Application.loadedLevelName == "Level17" || Application.loadedLevelName == "Level18"){
			sacredObject = "hourglass";
		}
		if (Application.loadedLevelName == "Level19" || Application.loadedLevelName == "Level20"){
			sacredObject = "diamond";
		}
		
		// Looks under the "Monedas" parent first, then for any object of that name.
		if (GameObject.Find("Monedas/SpecialObject3D") != null){
			specialObject3D = GameObject.Find("Monedas/SpecialObject3D").transform;
		}
		if (specialObject3D == null){
			if (GameObject.Find ("SpecialObject3D") != null){
				specialObject3D = GameObject.Find ("SpecialObject3D").transform;
			}
		}
		
		if (specialObject3D != null){
			int completion = GetSacredObjectCompletion(sacredObject);
			// Hides the object once its flag is 1, so a collected sacred object does not appear
			// again; any other value shows it.
			if (completion == 1){
				specialObject3D.gameObject.SetActive(false);
			}
			else{
				specialObject3D.gameObject.SetActive(true);
			}
		}
		else{	
			Debug.Log("No Special object in this screen!");
		}
	}
	
	public void ResetStars(string levelName) {
		PlayerPrefs.SetInt(String.Format("STARS.{0}.{1}", levelName, "specialstar1"), 0);
		PlayerPrefs.SetInt(String.Format("STARS.{0}.{1}", levelName, "specialstar2"), 0);
		PlayerPrefs.SetInt(String.Format("STARS.{0}.{1}", levelName, "specialstar3"), 0);
		
		// Resetting a level's stars also clears that level's heart pickup flag, which
		// HeartAdquired sets to 1.
		PlayerPrefs.SetInt(String.Format("HEARTS.{0}", levelName), 0);
	}
	
	public void HeartAdquired(string levelName) {
		PlayerPrefs.SetInt(String.Format("HEARTS.{0}", levelName), 1);
	}
	
	public void LoadSpecialStarsInMap(string levelName) {
		
		bool specialstar1Active;
		bool specialstar2Active;
		bool specialstar3Active;
		
		// A collected star (stored 1) is hidden and any other value shows it, so a reloaded level
		// does not offer a star that was already taken.
		specialstar1Active = (GetStar(levelName, "specialstar1") == 1 ? false : true);
		specialstar2Active = (GetStar(levelName, "specialstar2") == 1 ? false : true);
		specialstar3Active = (GetStar(levelName, "specialstar3") == 1 ? false : true);
		
		LoadSpecialStar(levelName, "specialstar1", specialstar1Active);
		LoadSpecialStar(levelName, "specialstar2", specialstar2Active);
		LoadSpecialStar(levelName, "specialstar3", specialstar3Active);
	}
	
	private void LoadSpecialStar(string levelName, string specialStar, bool isActive) {
		// Each star is found by its tag; GameObject.FindGameObjectsWithTag returns only active
		// objects, so stars that are already inactive are not touched.
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag(specialStar);
		foreach (var obj in gameObjects) {
			Debug.Log("Poniendo " + specialStar + " en " + levelName + " a " + isActive);
			obj.SetActive(isActive);
		}
	}
	
	public void AddStars(string starname, string levelName) {
		Debug.Log("Adding special star: " + starname + " for key " + String.Format("STARS.{0}.{1}", levelName, starname));
		PlayerPrefs.SetInt(String.Format("STARS.{0}.{1}", levelName, starname), 1);
	}
	
	public void setCheckPoint(string world, string level, string checkpoint){
		// Keeps the previous value as LATEST_PROGRESS_CHECKPOINT before it is overwritten. The new
		// value joins the three parts with dashes, so world "1", level "2" and checkpoint "3" give
		// "1-2-3".
		string currentCP = PlayerPrefs.GetString("CURRENT_CHECKPOINT");
		PlayerPrefs.SetString("CURRENT_CHECKPOINT", world + "-" + level + "-" + checkpoint);
		PlayerPrefs.SetString("LATEST_PROGRESS_CHECKPOINT", currentCP);
	}
}
