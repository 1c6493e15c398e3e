// The menus, popups and the rules of progress, driven through the host's scenes.
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Playing
{
	const string Menu = "UI Root/Panel - Menu/";
	const string Pause = "UI Root/Panel - Pause Popup/";
	const string Continue = "UI Root/Panel - Continue Popup/";

	[Fact]
	public void MainMenuOpensLevelSelectionOrTheLastLevelPlayed()
	{
		// Starting the game sets the screen never to sleep.
		Assert.Equal(SleepTimeout.NeverSleep, UnityEngine.Screen.sleepTimeout);
		Assert.True(Shown(Menu + "FacebookButton"));
		// With nothing played yet, Continue opens Level01.
		Do("click " + Menu + "ContinueButton");
		Assert.Equal("Level01", Application.loadedLevelName);

		Do("click UI Root/Panel - GameUI/PauseButton", "click " + Pause + "ReturnButton", "click UI Root/BackButton");
		PlayLevel(2);
		Do("click UI Root/Panel - GameUI/PauseButton", "click " + Pause + "ReturnButton", "click UI Root/BackButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// With Level02 played last, Continue now opens it rather than Level01.
		Do("click " + Menu + "ContinueButton");
		Assert.Equal("Level02", Application.loadedLevelName);
	}

	[Fact]
	public void SoundIsSwitchedInEveryMenuAndHoldsAtEverySceneStart()
	{
		// The on button mutes: the volume drops to 0 and the off button takes its place.
		Do("click " + Menu + "SoundOnButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Shown(Menu + "SoundOffButton") && !Shown(Menu + "SoundOnButton"));

		// After the engine is rebuilt and the start scene runs again, the volume is still 0, so
		// the mute outlasts the restart.
		Engine.Reset();
		Scenes.Start();
		Assert.Equal(0f, AudioListener.volume);
		PlayLevel(1);
		Do("key Escape");
		// The pause popup also shows the muted state, and its off button unmutes and saves 0 under
		// SETTINGS_SOUND_MUTTED.
		Assert.True(Shown(Pause + "SoundOffButton") && !Shown(Pause + "SoundOnButton"));
		Do("click " + Pause + "SoundOffButton");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("SETTINGS_SOUND_MUTTED"));

		// Resume, bring up the stats popup through the test panel, and mute again from there.
		Do("click " + Pause + "ResumeButton", "click UI Root/Panel - Tests/Stars1Button", "click UI Root/Panel - Stats Popup/Buttons/SoundOnButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Shown("UI Root/Panel - Stats Popup/Buttons/SoundOffButton"));

		Do("click UI Root/Panel - Stats Popup/Buttons/ReturnButton", "click UI Root/BackButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Back on the main menu, the mute set in the stats popup shows.
		Assert.True(Shown(Menu + "SoundOffButton"));
	}

	[Fact]
	public void LevelTilesUnlockAfterStarsAndOpenTheirLevel()
	{
		// Two stars on level 1 should unlock level 2, and the four coins saved for level 2 are
		// checked on entry below.
		PlayerPrefs.SetInt("Level.001.StarsCount", 2);
		PlayerPrefs.SetInt("Level02.COINS", 4);
		Do("click " + Menu + "PlayButton");
		Assert.Equal(10, Find("UI Root/Grid World 1").transform.childCount);
		Assert.Equal(10, Find("UI Root/Grid World 2").transform.childCount);
		string first = "UI Root/Grid World 1/LevelItem - 1/";
		Assert.True(Shown(first + "Star2") && !Shown(first + "Star3") && Shown(first + "Number"));
		Assert.False(Shown("UI Root/Grid World 1/LevelItem - 2/Locked"));
		// Level 3 stays locked, as does level 11, the first tile of world 2, whose label shows its
		// number.
		Assert.True(Shown("UI Root/Grid World 1/LevelItem - 3/Locked"));
		Assert.True(Shown("UI Root/Grid World 2/LevelItem - 11/Locked"));
		Assert.Equal("11", Get<UILabel>("UI Root/Grid World 2/LevelItem - 11/Number").text);
		// Tile 6 has a negative local y, below its grid's origin.
		Assert.True(Find("UI Root/Grid World 1/LevelItem - 6").transform.localPosition.y < 0f);

		// A locked tile does nothing, so the scene stays LevelSelection.
		Do("click UI Root/Grid World 1/LevelItem - 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Do("click UI Root/Grid World 1/LevelItem - 2");
		Assert.Equal("Level02", Application.loadedLevelName);
		// The coins saved before the menu opened read 0 in the HUD on this entry.
		Assert.Equal("0", Get<UILabel>("UI Root/Panel - GameUI/Coins/LabelCoins").text);

		PlayerPrefs.SetInt("Level02.COINS", 4);
		Do("click UI Root/Panel - GameUI/PauseButton", "click " + Pause + "ReturnButton", "click UI Root/Grid World 1/LevelItem - 2");
		// Coins saved during play, followed by a return through the pause popup, show as 4 when
		// the tile is clicked again.
		Assert.Equal("4", Get<UILabel>("UI Root/Panel - GameUI/Coins/LabelCoins").text);
	}

	[Fact]
	public void ProgressScreenShowsCompletionAndClearsCheckpoints()
	{
		PlayerPrefs.SetInt("crystal", 1);
		PlayerPrefs.SetInt("ring", 1);
		PlayerPrefs.SetInt("Level.001.StarsCount", 3);
		PlayerPrefs.SetInt("Level.002.StarsCount", 2);
		// A leftover checkpoint, which opening level selection must clear.
		PlayerPrefs.SetFloat("Level.Level01.CURRENT_CHECKPOINT_X", 20f);
		Do("click " + Menu + "PlayButton");
		// 0.2 is 2 of the 10 sacred objects, the crystal and the ring.
		Assert.Equal(0.13f, Get<UIProgressBar>("UI Root/TotalProgressBar").value, 4);
		Assert.Equal(0.2f, Get<UIProgressBar>("UI Root/ObjectsProgressBar").value, 4);
		Assert.Equal(0f, PlayerPrefs.GetFloat("Level.Level01.CURRENT_CHECKPOINT_X"));
		Assert.False(Shown("UI Root/Congratulations Popup"));
		Do("key Escape");
		// Escape from level selection goes back to the main menu.
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EachMilestoneIsCongratulatedOnce()
	{
		string text = "UI Root/Congratulations Popup/LabelText";
		for (int level = 1; level <= 20; level++)
			PlayerPrefs.SetInt(string.Format("Level.{0:000}.StarsCount", level), 1);
		Do("click " + Menu + "PlayButton");
		Assert.True(Shown("UI Root/Congratulations Popup"));
		// One star on all 20 levels earns the world-completed message.
		Assert.Equal(Localization.Get("CONGRATS_TEXT_WORLDCOMPLETED"), Get<UILabel>(text).text);
		Do("click UI Root/Congratulations Popup/OKButton", "key Escape", "click " + Menu + "PlayButton");
		// After OK, leaving and coming back shows no popup, so this milestone is congratulated
		// once.
		Assert.False(Shown("UI Root/Congratulations Popup"));

		for (int level = 1; level <= 20; level++)
			PlayerPrefs.SetInt(string.Format("Level.{0:000}.StarsCount", level), 3);
		Do("key Escape", "click " + Menu + "PlayButton");
		// Three stars everywhere earns the fully-completed text.
		Assert.Equal(Localization.Get("CONGRATS_TEXT_WORLDFULLYCOMPLETED"), Get<UILabel>(text).text);

		foreach (string relic in new string[] { "crystal", "ring", "tombstone", "star", "dice", "teardrop", "key", "bomb", "hourglass", "diamond" })
			PlayerPrefs.SetInt(relic, 1);
		Do("key Escape", "click " + Menu + "PlayButton");
		// All ten sacred objects found earn the UNBELIEVABLE title, and the next visit shows no
		// popup.
		Assert.Equal(Localization.Get("UNBELIEVABLE"), Get<UILabel>("UI Root/Congratulations Popup/LabelTitle").text);
		Do("key Escape", "click " + Menu + "PlayButton");
		Assert.False(Shown("UI Root/Congratulations Popup"));
	}

	[Fact]
	public void TapToPlayHidesTheMenuAndLoadsTheNextSceneOnce()
	{
		// The tip is one of the seven localized tips, DESC_TIP_1 to DESC_TIP_7.
		Assert.Contains(Get<UILabel>(Menu + "LabelTip").text, Array.ConvertAll(new int[] { 1, 2, 3, 4, 5, 6, 7 }, n => Localization.Get("DESC_TIP_" + n)));
		GameObject tap = Find("UI Root/TapToPlay");
		tap.SendMessage("OnClick");
		// A second click must not start a second load.
		tap.SendMessage("OnClick");
		Assert.True(tap.audio.isPlaying);
		Assert.False(Shown("UI Root/Panel - Menu"));
		// The scene changes on the next step, not during the click.
		Engine.Step();
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyClosesAPopupLeavesFromStatsOrContinueAndOtherwisePauses()
	{
		PlayLevel(1);
		// Escape pauses, opening the pause popup with timeScale 0; a second Escape closes it.
		Do("key Escape");
		Assert.True(Shown(Pause + "ResumeButton"));
		Assert.Equal(0f, Time.timeScale);
		Do("key Escape");
		Assert.False(Shown("UI Root/Panel - Pause Popup"));
		Assert.True(Shown("UI Root/Panel - GameUI"));

		// With the horizontal axis held at 1, the hero moves on until the special popup opens;
		// Escape then closes it, and time runs again.
		Do("axis 1");
		Assert.True(WaitFor(() => Shown("UI Root/Panel - Special Popup")));
		Do("axis 0", "key Escape");
		Assert.False(Shown("UI Root/Panel - Special Popup"));
		Assert.Equal(1f, Time.timeScale);

		// From the stats popup, Escape leaves for level selection.
		Do("click UI Root/Panel - Tests/Stars1Button", "key Escape");
		Assert.Equal("LevelSelection", Application.loadedLevelName);

		Do("click UI Root/Grid World 1/LevelItem - 1");
		// With two deaths saved, the next fall brings the continue offer, which Escape leaves for
		// level selection.
		PlayerPrefs.SetInt("DEATHS", 2);
		FallIntoThePit();
		Assert.True(Shown("UI Root/Panel - Continue Popup"));
		Do("key Escape");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void PausePopupResumesRestartsAndReturns()
	{
		PlayLevel(1);
		Do("axis 1");
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("Level01.COINS") == 1));
		Do("axis 0", "click UI Root/Panel - GameUI/PauseButton");
		Assert.False(Shown("UI Root/Panel - GameUI"));
		Assert.Equal(0f, Time.timeScale);
		Do("click " + Pause + "ResumeButton");
		Assert.True(Shown("UI Root/Panel - GameUI"));
		Assert.Equal(1f, Time.timeScale);

		Do("click UI Root/Panel - GameUI/PauseButton", "click " + Pause + "RestartButton");
		Assert.Equal("0", Get<UILabel>("UI Root/Panel - GameUI/Coins/LabelCoins").text);
		Assert.Equal(1f, Time.timeScale);
		Do("click UI Root/Panel - GameUI/PauseButton", "click " + Pause + "ReturnButton");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LivesRunOutIntoTheContinueOfferAndAfterAContinueIntoTheStats()
	{
		PlayLevel(1);
		FallIntoThePit();
		// Each death hides one heart, starting from Heart3.
		Assert.Equal(1, PlayerPrefs.GetInt("DEATHS"));
		Assert.False(Get<UITexture>("UI Root/Panel - GameUI/Heart3").enabled);
		Assert.True(Get<UITexture>("UI Root/Panel - GameUI/Heart2").enabled);
		FallIntoThePit();
		FallIntoThePit();
		// The third fall opens the continue popup, which asks for a rating and shows only the die
		// button.
		Assert.True(Shown("UI Root/Panel - Continue Popup"));
		Assert.Equal(Localization.Get("RATE_THE_APP"), Get<UILabel>(Continue + "LabelShare").text);
		Assert.True(Shown(Continue + "DieButton") && !Shown(Continue + "ContinueButton"));

		int rateRequests = UniRate.Instance.requests;
		// Rating sends one request to UniRate, and two seconds later the popup thanks the player,
		// DEATHS reads 2 and the continue button works.
		Do("click " + Continue + "Texture - Window/Texture - Share button", "wait 2");
		Assert.Equal(rateRequests + 1, UniRate.Instance.requests);
		Assert.Equal(Localization.Get("THANKS_FOR_RATING"), Get<UILabel>(Continue + "LabelShare").text);
		Assert.Equal(2, PlayerPrefs.GetInt("DEATHS"));
		Do("click " + Continue + "ContinueButton");
		// Continuing reloads Level01 with one heart left.
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.True(Get<UITexture>("UI Root/Panel - GameUI/Heart1").enabled);
		Assert.False(Get<UITexture>("UI Root/Panel - GameUI/Heart2").enabled);

		// A second part of the hero falls in with the first.
		GameObject arm = new GameObject("Arm");
		arm.tag = "PlayerUpperBody";
		// Parented without keeping its world position, the arm sits at the hero's origin, so its
		// 1-by-2 solid box enters the pit along with the hero's own.
		arm.transform.SetParent(Hero.transform, false);
		Scenes.Box(arm, 1f, 2f, false);
		FallIntoThePit();
		// The two parts falling together still end the run once: the lose stats show and DEATHS
		// resets to 0.
		Assert.True(Shown("UI Root/Panel - Stats Popup/LoseTitle"));
		Assert.Equal(0, PlayerPrefs.GetInt("DEATHS"));
	}

	[Fact]
	public void ContinuePopupResumesToTheStatsOrReturns()
	{
		PlayLevel(1);
		PlayerPrefs.SetInt("DEATHS", 2);
		FallIntoThePit();
		// The die button gives up the continue and shows the lose stats.
		Do("click " + Continue + "DieButton");
		Assert.False(Shown("UI Root/Panel - Continue Popup"));
		Assert.True(Shown("UI Root/Panel - Stats Popup/LoseTitle"));

		Do("click UI Root/Panel - Stats Popup/Buttons/RestartButton");
		PlayerPrefs.SetInt("DEATHS", 2);
		FallIntoThePit();
		Do("click " + Continue + "ReturnButton");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void DebugButtonsShowTheStatsPopupAndSideLabels()
	{
		PlayLevel(1);
		Do("click UI Root/Panel - Tests/Stars2Button");
		string stats = "UI Root/Panel - Stats Popup/";
		// The test buttons fake a finish with that many stars; two give 66%, the second star, the
		// silver shield and the next button.
		Assert.Equal("66% completed", Get<UILabel>(stats + "WinTitle").text);
		Assert.True(Shown(stats + "Star2") && !Shown(stats + "Star3") && Shown(stats + "SilverShield") && Shown(stats + "Buttons/NextButton"));
		Do("click UI Root/Panel - Tests/Stars0Button");
		// No stars give the lose title and hide the next button.
		Assert.True(Shown(stats + "LoseTitle") && !Shown(stats + "WinTitle") && !Shown(stats + "Buttons/NextButton"));

		// The left label shows only while its test button is held down.
		Do("press UI Root/Panel - Tests/LeftTestButton");
		Assert.True(Shown("UI Root/Panel - Tests/LeftLabel"));
		Do("release UI Root/Panel - Tests/LeftTestButton");
		Assert.False(Shown("UI Root/Panel - Tests/LeftLabel"));
	}

	[Fact]
	public void LoginTurnsTheButtonIntoShareAndPlayingAndVictoryArePosted()
	{
		Do("click " + Menu + "FacebookButton");
		// Logging in relabels the button SHARE and, two seconds later, makes exactly one post,
		// which contains "playing".
		Assert.Equal("SHARE", Get<UILabel>(Menu + "FacebookButton/Label").text);
		Do("wait 2");
		Assert.Contains("playing", Assert.Single(FB.posts));
		Do("click " + Menu + "PlayButton", "click UI Root/BackButton", "wait 3");
		// Going to level selection and back does not post again.
		Assert.Single(FB.posts);

		PlayLevel(1);
		Do("click UI Root/Panel - Tests/Stars3Button", "click UI Root/Panel - Stats Popup/FacebookButton");
		Assert.Equal(2, FB.posts.Count);
		// Three stars and the stats popup's button make the second post, which contains "TEST".
		Assert.Contains("TEST", FB.posts[1]);
	}

	[Fact]
	public void ShareForAContinueFromGameplayGivesADeathBackAndReloadsButNotFromTheMenu()
	{
		// With the app already rated, the continue popup offers a share instead of a rating.
		PlayerPrefs.SetInt("APP_RATED", 1);
		PlayLevel(1);
		PlayerPrefs.SetInt("DEATHS", 2);
		FallIntoThePit();
		FB.refuseLogin = true;
		Do("click " + Continue + "FacebookButton");
		// A refused login leaves the button usable.
		Assert.True(Get<UIButton>(Continue + "FacebookButton").isEnabled);
		FB.refuseLogin = false;
		Do("click " + Continue + "ReturnButton", "click UI Root/BackButton");

		Do("click " + Menu + "FacebookButton");
		PlayLevel(1);
		PlayerPrefs.SetInt("DEATHS", 2);
		FallIntoThePit();
		Assert.Equal(Localization.Get("SHARE_THE_APP"), Get<UILabel>(Continue + "LabelShare").text);
		Do("click " + Continue + "ShareButton");
		// The share button records the share but gives no death back: DEATHS stays 3, and the
		// popup stays open.
		Assert.Equal(1, PlayerPrefs.GetInt("APP_SHARED_IN_FB"));
		Assert.Equal(3, PlayerPrefs.GetInt("DEATHS"));
		Assert.True(Shown("UI Root/Panel - Continue Popup"));

		Assert.Equal("SHARE", Get<UILabel>(Continue + "FacebookButton/Label").text);
		// Logged in from the menu, the popup's button reads SHARE; posting from it gives a death
		// back, closes the popup and makes the second post.
		Do("click " + Continue + "FacebookButton");
		Assert.Equal(2, PlayerPrefs.GetInt("DEATHS"));
		Assert.False(Shown("UI Root/Panel - Continue Popup"));
		Assert.Equal(2, FB.posts.Count);
	}
}
