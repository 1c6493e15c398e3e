// One builder for every level. The hero starts at x = 0 on a ground from x = -6 to 40; to the right
// lie a coin, the three stars, the sacred object, a checkpoint, the night trigger and the finish; to
// the left an enemy, then a pit with a Remover.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the level scene for number, which Register passes as 1 to 21. Levels above 10 are
	/// winter: level 12, say, gets world "2" and the winter fade, while its LevelID is still the
	/// plain number, "12".
	/// </summary>
	public static void Level(int number)
	{
		bool winter = number > 10;
		// The GameControl is kept for GameUI, which wires the arrows' drag-end delegates to it.
		GameControl game = Make<GameControl>("GameControl", null);
		Make("ObjectManagerController", null, typeof(ObjectManagerController));
		SoundManager();
		Make("SoundMute", null, typeof(SoundMute));
		Make("FacebookController", null, typeof(FacebookController));

		GameObject camera = Make("_mainCamera", null, typeof(Camera), typeof(CameraFollow));
		camera.tag = "MainCamera";
		// CameraFollow rewrites x and y from the player each LateUpdate but keeps this z, so only
		// the depth lasts.
		camera.transform.position = new Vector3(1f, 1f, -17.26785f);
		Make("backgr1", null, typeof(SpriteRenderer));
		// Centred at x = 17 with a 46-wide box, the ground spans x = -6 to 40; at y = -1 with
		// height 2, its top is at y = 0.
		GameObject ground = Make("Ground", null, 17f, -1f, typeof(SpriteRenderer));
		ground.tag = "ground";
		ground.layer = LayerMask.NameToLayer("ground");
		// A solid box, not a trigger, so the hero stands on it.
		Box(ground, 46f, 2f, false);

		Hero();
		Make("HealthBar", null, 0f, 3f, typeof(SpriteRenderer)).tag = "HealthBar";

		GameObject coins = Make("Monedas", null);
		GameObject coin = Make("Coin", coins, 5f, 0.5f, typeof(SpriteRenderer), typeof(CoinVisibilityController), typeof(CoinController));
		coin.tag = "coin";
		// PlayerContact.OnTriggerEnter2D acts on this trigger box with the tag "coin"; the pick-up
		// effect starts inactive.
		Box(coin, 0.5f, 0.5f, true);
		coin.GetComponent<CoinController>().pickUpEffect = Particles("PickUpEffect", coin);
		coin.GetComponent<CoinController>().pickUpEffect.gameObject.SetActive(false);
		coin.GetComponent<CoinController>().coinSpinEffect = Particles("CoinSpinEffect", coin);
		for (int i = 1; i <= 3; i++)
		{
			// Stars 1 to 3 stand at x = 5 + 3i, so at 8, 11 and 14; their tags specialstar1 to
			// specialstar3 are the keys PlayerContact adds and FinishLevel sums.
			GameObject star = Make("SpecialStar" + i, null, 5f + 3f * i, 0.5f, typeof(Star3DController));
			star.tag = "specialstar" + i;
			Box(star, 0.5f, 0.5f, true);
			star.GetComponent<Star3DController>().mainStar = Particles("MainStar", star);
			star.GetComponent<Star3DController>().pickUpEffect = Particles("PickUpEffect", star);
			star.GetComponent<Star3DController>().pickUpEffect.gameObject.SetActive(false);
		}
		// The sacred object sits at x = 17 under the same "Monedas" parent as the coin.
		GameObject sacred = Make("SpecialObject3D", coins, 17f, 0.5f, typeof(AppleAnimator), typeof(SpecialObjectAnimationController));
		sacred.tag = "specialobject";
		Box(sacred, 0.5f, 0.5f, true);
		Make("PickupEffect", sacred);

		CheckPoint checkpoint = Make("CheckPoint", null, 20f, 1f, typeof(CheckPoint)).GetComponent<CheckPoint>();
		checkpoint.tag = "checkpoint";
		checkpoint.gameObject.layer = LayerMask.NameToLayer("checkpoint");
		// Winter levels are world 2 and the rest world 1; PlayerContact passes these IDs to
		// GameControl.setCheckPoint when the hero enters the trigger.
		checkpoint.WorldID = winter ? "2" : "1";
		checkpoint.LevelID = number.ToString();
		checkpoint.CheckPointID = "1";
		Box(checkpoint.gameObject, 0.5f, 2f, true);
		// Box returns the collider, and a component's tag is its object's tag, so TriggerNight at
		// x = 23 carries the tag PlayerContact tests.
		Box(Make("TriggerNight", null, 23f, 1f), 0.5f, 2f, true).tag = "TriggerNight";
		if (winter)
			Make("DayToNight", null, typeof(DayToNightWinter));
		else
			Make("DayToNight", null, typeof(DayToNight));
		// The finish box is 4 high about y = 2, so it covers y = 0 to 4, and x = 29.5 to 30.5.
		Box(Make("Finish", null, 30f, 2f), 1f, 4f, true).tag = "Finish";

		// At x = -3, left of the hero's start; the tag "Enemy" makes PlayerContact call
		// ManageCollision.
		GameObject enemy = Make("Enemy", null, -3f, 1f, typeof(SpriteRenderer), typeof(Enemy));
		enemy.tag = "Enemy";
		Box(enemy, 1f, 2f, true);
		// The Remover's 12-wide box at x = -12 spans x = -18 to -6, past the ground's left edge,
		// and lies at y = -8, well below the ground's top.
		Box(Make("Remover", null, -12f, -8f, typeof(Remover)), 12f, 2f, true);

		// Only level 1 gets the tutorial, and its script object starts inactive.
		if (number == 1)
			Make("TutorialScript", Make("Tutorial", null)).SetActive(false);

		GameUI(game, winter);
	}

	static void Hero()
	{
		// The hero starts at (1, 1), with its control, health, contact and flying scripts on one
		// object; "Player" is the tag CameraFollow looks up.
		GameObject hero = Make("HeroSprite", null, 1f, 1f, typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource), typeof(PlayerControl), typeof(PlayerHealth), typeof(PlayerContact), typeof(FlyingManager));
		hero.tag = "Player";
		hero.GetComponent<Rigidbody2D>().gravityScale = 4f;
		string[] checks = { "groundCheck", "groundCheckUp", "groundCheckLeft", "groundCheckBotLeft", "groundCheckBotBotLeft", "groundCheckBotBotBotLeft", "groundCheckRight", "groundCheckBotRight", "groundCheckBotBotRight", "groundCheckBotBotBotRight" };
		// Local offsets below the hero: groundCheck and groundCheckUp at x = 0, y = -1.1 and
		// -1.15. The four Left checks at x = -0.4 and the four Right checks at x = 0.4 take y =
		// -1.1 - 0.05 * ((i - 2) % 4), giving -1.1, -1.15, -1.2 and -1.25.
		for (int i = 0; i < checks.Length; i++)
			Make(checks[i], hero, i < 2 ? 0f : i < 6 ? -0.4f : 0.4f, -1.1f - 0.05f * (i < 2 ? i : (i - 2) % 4));
		Make("PickupEffect", hero).SetActive(false);
		GameObject body = Make("UpperBody", hero);
		body.tag = "PlayerUpperBody";
		// UpperBody has its own tag and a solid 1 by 2 box.
		Box(body, 1f, 2f, false);
		// The bomb bag: a trigger at the feet with a body of its own, so its contacts reach only itself.
		GameObject feet = Make("Feet", hero, 0f, -0.9f, typeof(Rigidbody2D), typeof(LayBombs));
		feet.tag = "Player";
		feet.rigidbody2D.isKinematic = true;
		Box(feet, 0.8f, 0.2f, true);

		PlayerControl control = hero.GetComponent<PlayerControl>();
		control.jumpClips = new AudioClip[] { Clip("jump") };
		control.taunts = new AudioClip[] { Clip("taunt1"), Clip("taunt2") };
		control.particleHeroLeft = Particles("TrailLeft", hero);
		control.particleHeroRight = Particles("TrailRight", hero);
		hero.GetComponent<PlayerHealth>().ouchClips = new AudioClip[] { Clip("ouch") };

		// Explosion and Rocket are root objects handed to Engine.Asset; the rocket then refers to
		// the explosion, and the gun refers to the rocket's body.
		GameObject explosion = Engine.Asset(Make("Explosion", null));
		GameObject rocket = Engine.Asset(Make("Rocket", null, typeof(Rigidbody2D), typeof(Rocket)));
		rocket.GetComponent<Rigidbody2D>().gravityScale = 0f;
		rocket.GetComponent<Rocket>().explosion = explosion;
		Box(rocket, 0.4f, 0.2f, true);
		// The gun sits 0.8 to the right of the hero's centre.
		Make("Gun", hero, 0.8f, 0f, typeof(AudioSource), typeof(Gun)).GetComponent<Gun>().rocket = rocket.GetComponent<Rigidbody2D>();
		// Finds the gun child by the name just given, to set its shot sound.
		hero.transform.Find("Gun").audio.clip = Clip("gun");
	}

	static void GameUI(GameControl game, bool winter)
	{
		GameObject uiRoot = Make("UI Root", null);
		GameObject panel = Make("Panel - GameUI", uiRoot);
		GameControlRef controls = Make<GameControlRef>("Controls", panel);
		PausePopupController pause = Make<PausePopupController>("Panel - Pause Popup", uiRoot);
		// Each control is made twice, plain and with "Winter" appended, such as LeftButton and
		// LeftButtonWinter, whatever the level's season.
		foreach (string kind in new string[] { "", "Winter" })
		{
			// Left and right arrows also send the end of a drag to GameControl's
			// DoNothingLeftDragOut and DoNothingRightDragOut.
			Arrow("LeftButton" + kind, panel, controls, "onClickLeft", "doNothingLeft").onDragEnd.Add(new EventDelegate(game, "DoNothingLeftDragOut"));
			Arrow("RightButton" + kind, panel, controls, "onClickRight", "doNothingRight").onDragEnd.Add(new EventDelegate(game, "DoNothingRightDragOut"));
			Arrow("JumpButton" + kind, panel, controls, "onClickJump", "doNothingJump");
			// The pause button's onClick holds controls.onClickPause, added by Button, then
			// pause.PauseAllTweens; EventDelegate.Execute runs them in that order.
			Button("PauseButton" + kind, panel, controls, "onClickPause").GetComponent<UIButton>().onClick.Add(new EventDelegate(pause, "PauseAllTweens"));
		}
		foreach (string name in new string[] { "Heart1", "Heart2", "Heart3", "Star1", "Star2", "Star3" })
		{
			// Each heart and star texture has a Hidden twin, such as Heart1 and Heart1Hidden.
			Make(name, panel, typeof(UITexture));
			Make(name + "Hidden", panel, typeof(UITexture));
		}
		Label("LabelCoins", Make("Coins", panel), "0");
		Label("LabelLevel", panel, "");
		Make("DragArea", panel, typeof(UITexture), typeof(SpriteController));

		Label("LabelTitle", pause.gameObject, "Paused");
		// Resume runs onClickResume first, then UnpauseAllTweens.
		Button("ResumeButton", pause.gameObject, pause, "onClickResume").GetComponent<UIButton>().onClick.Add(new EventDelegate(pause, "UnpauseAllTweens"));
		Button("ReturnButton", pause.gameObject, pause, "onClickReturn");
		Button("RestartButton", pause.gameObject, pause, "onRestartButton");
		pause.soundOnButton = Button("SoundOnButton", pause.gameObject, pause, "onClickSoundOn");
		pause.soundOffButton = Button("SoundOffButton", pause.gameObject, pause, "onClickSoundOff");
		// Like the stats, share and special popups below, the pause popup starts inactive.
		pause.gameObject.SetActive(false);

		GameStatsPopupController stats = Make("Panel - Stats Popup", uiRoot, typeof(Animation), typeof(GameStatsPopupController)).GetComponent<GameStatsPopupController>();
		GameObject window = stats.gameObject;
		stats.winContainer = Make<UIWidget>("WinContainer", window);
		stats.loseContainer = Make<UIWidget>("LoseContainer", window);
		stats.star1 = Make<UITexture>("Star1", window);
		stats.star2 = Make<UITexture>("Star2", window);
		stats.star3 = Make<UITexture>("Star3", window);
		stats.goldShield = Make<UITexture>("GoldShield", window);
		stats.silverShield = Make<UITexture>("SilverShield", window);
		stats.bronzeShield = Make<UITexture>("BronzeShield", window);
		stats.winTitle = Label("WinTitle", window, "");
		stats.loseTitle = Label("LoseTitle", window, "Try again!");
		stats.buttonsGrid = Make<UIGrid>("Buttons", window);
		stats.nextButton = Button("NextButton", stats.buttonsGrid.gameObject, stats, "onClickNext");
		Button("RestartButton", stats.buttonsGrid.gameObject, stats, "onClickRestart");
		Button("ReturnButton", stats.buttonsGrid.gameObject, stats, "onClickReturn");
		stats.soundOnButton = Button("SoundOnButton", stats.buttonsGrid.gameObject, stats, "onClickSoundOn");
		stats.soundOffButton = Button("SoundOffButton", stats.buttonsGrid.gameObject, stats, "onClickSoundOff");
		// Made with no target, so its onClick starts empty; unlike the FacebookButton helper, it
		// gets FBManagerButtonGamePlay, whose ClickFBButton becomes its only delegate.
		UITexture victory = Button("FacebookButton", window, null, null);
		FBManagerButtonGamePlay victoryPost = victory.gameObject.AddComponent<FBManagerButtonGamePlay>();
		victoryPost.buttonFacebook = Label("Label", victory.gameObject, "facebook");
		victory.GetComponent<UIButton>().onClick.Add(new EventDelegate(victoryPost, "ClickFBButton"));
		window.SetActive(false);

		SharePopupController share = Make<SharePopupController>("Panel - Continue Popup", uiRoot);
		window = share.gameObject;
		share.labelShare = Label("LabelShare", window, "").gameObject;
		// The rate button sits inside "Texture - Window" and also carries a RateManager.
		UITexture rate = Button("Texture - Share button", Make("Texture - Window", window), share, "onClickRate");
		rate.gameObject.AddComponent<RateManager>();
		share.rateButton = rate.gameObject;
		share.facebookButton = FacebookButton(window, "ClickFBButtonContinueGame").gameObject;
		share.continueButton = Button("ContinueButton", window, share, "onClickContinueGameSpecial").gameObject;
		// The die button reuses the popup's onClickResume.
		share.dieButton = Button("DieButton", window, share, "onClickResume").gameObject;
		Button("ShareButton", window, share, "onClickShare");
		Button("ReturnButton", window, share, "onClickReturn");
		window.SetActive(false);

		SpecialPopupController special = Make<SpecialPopupController>("Panel - Special Popup", uiRoot);
		window = special.gameObject;
		special.labelTitle = Label("LabelTitle", window, "").gameObject;
		special.labelDescription = Label("LabelDescription", window, "").gameObject;
		special.labelGameCompletion = Label("LabelGameCompletion", window, "Relics found").gameObject;
		special.labelGameStats = Label("LabelGameStats", window, "").gameObject;
		GameObject relics = Make("SpecialObjects", Make("Texture - Window", window));
		foreach (string relic in new string[] { "Crystal", "Ring", "Tombstone", "Star", "Dice", "Teardrop", "Key", "Bomb", "Hourglass", "Diamond" })
			Make(relic, relics, typeof(UITexture));
		Button("OKButton", window, special, "hidePopup");
		window.SetActive(false);

		// The Tests panel gets the stats popup and, unlike the popups, stays active; only its two
		// labels start hidden.
		Tests tests = Make<Tests>("Panel - Tests", uiRoot);
		window = tests.gameObject;
		tests.gameStatsPopup = stats;
		string[] starButtons = { "on0StarPressed", "on1StarPressed", "on2StarPressed", "on3StarPressed" };
		// Stars0Button to Stars3Button call on0StarPressed to on3StarPressed on the Tests
		// component.
		for (int i = 0; i < 4; i++)
			Button("Stars" + i + "Button", window, tests, starButtons[i]);
		HoldButton("LeftTestButton", window, tests, "onLeftPressed", "onLeftReleased");
		HoldButton("RightTestButton", window, tests, "onRightPressed", "onRightReleased");
		tests.leftLabel = Label("LeftLabel", window, "LEFT");
		tests.rightLabel = Label("RightLabel", window, "RIGHT");
		tests.leftLabel.gameObject.SetActive(false);
		tests.rightLabel.gameObject.SetActive(false);
	}

	// An on-screen arrow: a finger sliding onto it presses it (GameControlRef.OnDrag with its texture).
	static UIEventTrigger Arrow(string name, GameObject panel, GameControlRef controls, string press, string release)
	{
		UIEventTrigger trigger = HoldButton(name, panel, controls, press, release);
		// The arrow's own UITexture is the delegate's parameter, so OnDrag learns which arrow a
		// finger slid onto; a "drag FROM > TO" command reaches this through
		// UIEventTrigger.OnDragOver.
		trigger.onDragOver.Add(new EventDelegate(controls, "OnDrag", trigger.GetComponent<UITexture>()));
		return trigger;
	}
}
