// The main menu and the level selection.
using UnityEngine;

public static partial class Scenes
{
	public static void MainMenu()
	{
		SoundManager();
		Make("FacebookController", null, typeof(FacebookController));
		Make("SoundMute", null, typeof(SoundMute));
		// The music source holds its clip, loops and plays on awake.
		AudioSource music = Make("MusicPlayer", null, typeof(AudioSource), typeof(AudioListener), typeof(MusicPlayer)).audio;
		music.clip = Clip("music");
		music.loop = true;
		music.Play();
		MainMenuController menu = Make<MainMenuController>("MainMenuController", null);
		MenuSoundController sound = Make<MenuSoundController>("MenuSoundController", null);

		GameObject uiRoot = Make("UI Root", null);
		GameObject panel = Make("Panel - Menu", uiRoot);
		// Play goes to LoadLevelSelection and Continue to LoadContinueGame on the
		// MainMenuController.
		Button("PlayButton", panel, menu, "LoadLevelSelection");
		Button("ContinueButton", panel, menu, "LoadContinueGame");
		// The on button calls setSoundOff and the off button calls setSoundOn; the controller
		// holds both textures.
		sound.soundOnButton = Button("SoundOnButton", panel, sound, "setSoundOff");
		sound.soundOffButton = Button("SoundOffButton", panel, sound, "setSoundOn");
		FBManagerButton facebook = FacebookButton(panel, "ClickFBButton");
		// The Facebook button starts hidden; the manager gets the button, its object and the UI
		// root.
		facebook.gameObject.SetActive(false);
		Make<Tips>("Tips", panel).labelTip = Label("LabelTip", panel, "").gameObject;

		GameObject loading = Make("Loading", null, typeof(LoadingController));
		TapToPlay tap = Make("TapToPlay", uiRoot, typeof(AudioSource), typeof(TapToPlay)).GetComponent<TapToPlay>();
		// LoadingController.LoadNextLevel loads loadedLevel + 1, which from the main menu,
		// registered first at index 0, is LevelSelection at index 1.
		tap.loadingObject = loading;
		tap.PanelUI = panel;
		tap.buttonSound = Clip("tap");

		MainMenuManager manager = Make<MainMenuManager>("MainMenuManager", null);
		manager.LoadingGameObject = loading;
		manager.fbmanagerButton = facebook;
		manager.UIFBButton = facebook.gameObject;
		manager.UIRoot = uiRoot;
		manager.GameName = "Elf platformer";
	}

	public static void LevelSelection()
	{
		Make("SoundMute", null, typeof(SoundMute));
		MenuSoundController sound = Make<MenuSoundController>("MenuSoundController", null);
		GameObject uiRoot = Make("UI Root", null);
		Button("BackButton", uiRoot, sound, "loadMainMenu");

		CongratulationsController congrats = Make<CongratulationsController>("Congratulations Popup", uiRoot);
		congrats.labelTitleCongrats = Label("LabelTitle", congrats.gameObject, "Congratulations!");
		congrats.labelCongrats = Label("LabelText", congrats.gameObject, "");
		Button("OKButton", congrats.gameObject, congrats, "onClickOK");
		congrats.gameObject.SetActive(false);

		ResetEverything reset = Make<ResetEverything>("ResetEverything", null);
		reset.totalProgressBar = Make<UIProgressBar>("TotalProgressBar", uiRoot);
		reset.objectsProgressBar = Make<UIProgressBar>("ObjectsProgressBar", uiRoot);
		reset.congrats = congrats;

		// One tile object, handed to Engine.Asset, is the template both grids get as
		// menuLevelItem.
		GameObject tile = Engine.Asset(Make("LevelItem", null, typeof(UITexture), typeof(MenuLevelItem), typeof(UIButton)));
		MenuLevelItem item = tile.GetComponent<MenuLevelItem>();
		item.star1Texture = Make<UITexture>("Star1", tile);
		item.star2Texture = Make<UITexture>("Star2", tile);
		item.star3Texture = Make<UITexture>("Star3", tile);
		item.lockedTexture = Make<UITexture>("Locked", tile);
		item.numberLabel = Label("Number", tile, "");
		tile.GetComponent<UIButton>().onClick.Add(new EventDelegate(item, "onClickLevel"));

		for (int world = 1; world <= 2; world++)
		{
			GameObject grid = Make("Grid World " + world, uiRoot, typeof(UIGrid), typeof(MenuLevelGridController));
			// Five tiles a line: with UIGrid.Reposition's 200-wide cells, the sixth active tile,
			// index 5, goes to column 0, row 1, at (0, -200).
			grid.GetComponent<UIGrid>().maxPerLine = 5;
			MenuLevelGridController levels = grid.GetComponent<MenuLevelGridController>();
			levels.menuLevelItem = tile.GetComponent<UITexture>();
			levels.resetEverything = reset.gameObject;
			// Only worldNumber, 1 or 2, tells the two grids apart; both share the reset object.
			levels.worldNumber = world;
		}
	}
}
