// What the hero touches in a level: pickups, checkpoints, enemies, traps, the finish and the night.
using UnityEngine;
using Xunit;

public class LevelTests : Playing
{
	const string GameUI = "UI Root/Panel - GameUI/";

	/// <summary>
	/// Adds a one-by-one box with a sprite at (x, y) under the given tag, solid or a trigger, so a
	/// test can set up an enemy or trap that the level lacks.
	/// </summary>
	static GameObject Place(string name, string tag, float x, float y, bool trigger)
	{
		GameObject go = new GameObject(name, typeof(SpriteRenderer));
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0f);
		Scenes.Box(go, 1f, 1f, trigger);
		return go;
	}

	[Fact]
	public void ACoinCountsOnceAndDisappears()
	{
		PlayLevel(1);
		GameObject coin = Find("Monedas/Coin");
		PlaceHeroAt("Monedas/Coin");
		// Moving the hero off and running one step ends the first touch, so the next placement is
		// a fresh touch and the count must still read 1.
		Hero.transform.position = new Vector3(1f, 1f, 0f);
		Engine.Step();
		PlaceHeroAt("Monedas/Coin");
		Assert.Equal(1, PlayerPrefs.GetInt("Level01.COINS"));
		Assert.Equal("1", Get<UILabel>(GameUI + "Coins/LabelCoins").text);
		Assert.True(Shown("Monedas/Coin/PickUpEffect"));
		// The sound manager's clip name tells which sound played last.
		Assert.Equal("coin", Find("SoundManager").audio.clip.name);
		Do("wait 1");
		Assert.False(coin.activeSelf);
	}

	[Fact]
	public void AStarIsSavedShownAndStaysHiddenAfterAReload()
	{
		PlayLevel(1);
		PlaceHeroAt("SpecialStar2");
		Assert.Equal(1, PlayerPrefs.GetInt("STARS.Level01.specialstar2"));
		Assert.True(Get<UITexture>(GameUI + "Star1").enabled);
		// Only SpecialStar2 was taken, yet Star1 lights and Star2 stays dark, so the HUD slot does
		// not follow the star's number.
		Assert.False(Get<UITexture>(GameUI + "Star2").enabled);
		Hero.transform.position = new Vector3(1f, 1f, 0f);
		FallIntoThePit();
		// After the reload the saved star is gone while the untaken one is back, and the HUD still
		// shows one star.
		Assert.Null(GameObject.Find("SpecialStar2"));
		Assert.NotNull(GameObject.Find("SpecialStar1"));
		Assert.True(Get<UITexture>(GameUI + "Star1").enabled);
	}

	[Fact]
	public void TheSacredObjectsPopupMarksItFound()
	{
		PlayLevel(3);
		PlaceHeroAt("Monedas/SpecialObject3D");
		string popup = "UI Root/Panel - Special Popup/";
		Assert.Equal(1, PlayerPrefs.GetInt("ring"));
		// Time is frozen while the popup is open, and "1 / 10" counts the ring as the one sacred
		// object found out of ten.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("1 / 10", Get<UILabel>(popup + "LabelGameStats").text);
		Assert.Equal(Localization.Get("TITLE_SACRED_2"), Get<UILabel>(popup + "LabelTitle").text);
		Assert.True(Shown(popup + "Texture - Window/SpecialObjects/Ring"));
		Assert.False(Shown(popup + "Texture - Window/SpecialObjects/Crystal"));
		Do("click " + popup + "OKButton", "wait 3.5");
		Assert.Null(GameObject.Find("SpecialObject3D"));
		FallIntoThePit();
		// Once found, the object stays out of the level after a reload too.
		Assert.Null(GameObject.Find("Monedas/SpecialObject3D"));
	}

	[Fact]
	public void AfterACheckpointADeathBringsTheHeroBackThere()
	{
		PlayLevel(1);
		PlaceHeroAt("CheckPoint");
		Assert.Equal("1-1-1", PlayerPrefs.GetString("CURRENT_CHECKPOINT"));
		Assert.Equal(20f, PlayerPrefs.GetFloat("Level.Level01.CURRENT_CHECKPOINT_X"));
		// At (-12, -5) the hero dies, as the DEATHS count reaching 1 shows; one step later both
		// the hero and the camera stand at the saved x of 20.
		Hero.transform.position = new Vector3(-12f, -5f, 0f);
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("DEATHS") == 1));
		Engine.Step();
		Assert.Equal(20f, Hero.transform.position.x);
		Assert.Equal(20f, GameObject.Find("_mainCamera").transform.position.x);
	}

	[Fact]
	public void EnemyHitsCostHealthOncePerCooldownWhileOneHitEnemiesAndKillersKillAtOnce()
	{
		PlayLevel(1);
		PlayerHealth health = Hero.GetComponent<PlayerHealth>();
		Do("wait 2");
		PlaceHeroAt("Enemy");
		Assert.Equal(90f, health.health);
		// The bar's x scale follows health out of 100, so 90 gives 0.9.
		Assert.Equal(0.9f, GameObject.Find("HealthBar").transform.localScale.x, 4);
		Hero.transform.position = new Vector3(1f, 1f, 0f);
		Engine.Step();
		PlaceHeroAt("Enemy");
		// A second touch right after the first does no harm, since the hit cooldown has not run
		// out.
		Assert.Equal(90f, health.health);

		GameObject solid = Place("Rock Golem", "Enemy", 8f, 1f, false);
		Do("wait 2");
		Hero.transform.position = new Vector3(7f, 1f, 0f);
		// The two seconds waited since the first hit let this solid enemy beside the hero take
		// another 10.
		Do("wait 0.1");
		Assert.Equal(80f, health.health);

		Place("MaloMalisimoPerseguidor", "Enemy", 12f, 1f, true);
		Do("wait 2");
		Hero.transform.position = new Vector3(12f, 1f, 0f);
		Do("wait 1.5");
		// This trigger enemy drains all health at once instead of 10.
		Assert.Equal(0f, health.health);
		Assert.Equal("death", Find("SoundManager").audio.clip.name);
		Assert.True(Shown("HeroSprite/PickupEffect"));
		Do("wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("DEATHS"));
		// Looked up again, so the check holds whether the death replaced the component or reset
		// it.
		health = Hero.GetComponent<PlayerHealth>();
		Assert.Equal(100f, health.health);

		Place("Spikes", "killer", 4f, 1f, true);
		PlaceHeroAt("Spikes");
		Assert.Equal(0f, health.health);
		// The killer-tagged trap empties health at once, and the bar's scale drops to 0.
		Assert.Equal(0f, GameObject.Find("HealthBar").transform.localScale.x);
	}

	[Fact]
	public void TheFinishKeepsTheBestStarsShowsTheStatsAndUnlocksTheNextTile()
	{
		PlayLevel(1);
		PlaceHeroAt("SpecialStar1");
		PlaceHeroAt("SpecialStar3");
		PlaceHeroAt("Finish");
		Assert.Equal(2, PlayerPrefs.GetInt("Level.001.StarsCount"));
		// Two stars out of three read as 66% completed, and the HUD is hidden behind the stats.
		Assert.Equal("66% completed", Get<UILabel>("UI Root/Panel - Stats Popup/WinTitle").text);
		Assert.False(Shown("UI Root/Panel - GameUI"));

		Do("click UI Root/Panel - Stats Popup/Buttons/RestartButton");
		PlaceHeroAt("Finish");
		// A replay with no stars keeps the saved best of 2 and shows the lose title.
		Assert.Equal(2, PlayerPrefs.GetInt("Level.001.StarsCount"));
		Assert.True(Shown("UI Root/Panel - Stats Popup/LoseTitle"));
		Do("click UI Root/Panel - Stats Popup/Buttons/ReturnButton");
		// Level 1's two stars unlock tile 2 and show on tile 1.
		Assert.False(Shown("UI Root/Grid World 1/LevelItem - 2/Locked"));
		Assert.True(Shown("UI Root/Grid World 1/LevelItem - 1/Star2"));

		Do("click UI Root/Grid World 1/LevelItem - 2");
		PlaceHeroAt("SpecialStar1");
		PlaceHeroAt("Finish");
		Do("click UI Root/Panel - Stats Popup/Buttons/NextButton");
		Assert.Equal("Level03", Application.loadedLevelName);

		// A level without its sound manager still counts, hurts and shows the stats.
		Engine.Reset();
		// This is the only scene added after the reset, so LoadLevel(0) below opens this Level01
		// with its sound manager switched off.
		Engine.AddScene("Level01", () =>
		{
			Scenes.Level(1);
			GameObject.Find("SoundManager").SetActive(false);
		});
		GameControl.newGame = 1;
		Application.LoadLevel(0);
		Do("wait 2");
		PlaceHeroAt("Monedas/Coin");
		Assert.Equal(1, PlayerPrefs.GetInt("Level01.COINS"));
		PlaceHeroAt("Enemy");
		Assert.Equal(90f, Hero.GetComponent<PlayerHealth>().health);
		PlaceHeroAt("Finish");
		Assert.True(Shown("UI Root/Panel - Stats Popup/LoseTitle") && !Shown("UI Root/Panel - Stats Popup/WinTitle"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheNightTriggerFadesTheLevelAndAReloadFadesItAgainNeverToBlack()
	{
		Engine.Reset();
		Engine.AddScene("Level01", () => Scenes.Level(1));
		Engine.AddScene("Level11", () => Scenes.Level(11));
		Engine.AddScene("Level12", () =>
		{
			Scenes.Level(12);
			// In Level12 the day-to-night object is swapped for the winter night-to-day one, so
			// the loop runs all three fades.
			Object.Destroy(GameObject.Find("DayToNight"));
			new GameObject("NightToDay", typeof(NightToDayWinter));
		});
		for (int level = 0; level < 3; level++)
		{
			GameControl.newGame = 1;
			Application.LoadLevel(level);
			Do("wait 0.5");
			SpriteRenderer ground = Get<SpriteRenderer>("Ground");
			PlaceHeroAt("TriggerNight");
			Assert.Equal(1, PlayerPrefs.GetInt("TRIGGER_NIGHT"));
			Do("wait 3");
			Color faded = ground.color;
			Assert.NotEqual(Color.white, faded);
			// The fade must change the ground's colour but stop short of black, with red staying
			// above 0.1.
			Assert.True(faded.r > 0.1f);
			Hero.transform.position = new Vector3(-12f, -5f, 0f);
			// The old renderer compares equal to null once the reload has destroyed it.
			Assert.True(WaitFor(() => ground == null));
			Do("wait 0.5");
			PlaceHeroAt("TriggerNight");
			Do("wait 3");
			// The second fade ends at the same colour as the first, so fading again after a reload
			// does not stack.
			Assert.Equal(faded, Get<SpriteRenderer>("Ground").color);
		}
	}

	[Fact]
	public void ThePauseButtonStopsATweenOutsideThePopupAndResumeStartsIt()
	{
		PlayLevel(1);
		TweenVolume tween = new GameObject("Music Fade", typeof(TweenVolume)).GetComponent<TweenVolume>();
		Do("click " + GameUI + "PauseButton");
		// A volume tween outside the popup is halted by the pause and restarted by resume.
		Assert.False(tween.enabled);
		Do("click UI Root/Panel - Pause Popup/ResumeButton");
		Assert.True(tween.enabled);
	}
}
