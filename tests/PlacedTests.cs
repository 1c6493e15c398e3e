// The components a level designer places: each is added to a host scene, with what it looks up,
// and played.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Tests level-designer components by building each on an inactive object with Add, setting its
/// public fields, activating it inside a level started by PlayLevel, and then driving time and
/// input through Do, WaitFor and Engine.Step. Each test checks visible outcomes: transforms,
/// velocities, PlayerPrefs keys, audio, UI visibility and which objects Find still locates. Setting
/// fields while the object is inactive means a component reads them when it first runs. Enemy
/// builds on Add and returns a tagged target that is already active, and several tests reuse it.
/// </summary>
public class PlacedTests : Playing
{
	// An inactive object with its components: the test sets their fields, then activates it.
	static GameObject Add(string name, float x, float y, params Type[] components)
	{
		// Deactivating first defers Awake and OnEnable on the components added below until the
		// caller activates the object, so any fields set in between are already in place.
		GameObject go = new GameObject(name);
		go.SetActive(false);
		// z is always zero, so every placed object lies on the 2D play plane.
		go.transform.position = new Vector3(x, y, 0f);
		// Components are added in the order passed. The tests list a host component such as
		// GUIText, Animator or Rigidbody2D before the script placed with it.
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// Places a target at height 1 with a 1 by 2 box. The true passed to Scenes.Box matches what
	/// the tests pass for crates and sensors, while walls and platforms pass false.
	/// </summary>
	static GameObject Enemy(string name, float x, int hitPoints)
	{
		GameObject enemy = Add(name, x, 1f, typeof(Enemy));
		enemy.tag = "Enemy";
		// HP counts rocket hits. With 2, the first hit leaves 1 and the second destroys the
		// object.
		enemy.GetComponent<Enemy>().HP = hitPoints;
		Scenes.Box(enemy, 1f, 2f, true);
		enemy.SetActive(true);
		return enemy;
	}

	[Fact]
	public void RocketsFireEachWayAndKillATwoHitEnemyOnTheSecondHitForPoints()
	{
		PlayLevel(1);
		// The shadow's guiCopy points at the Score object, so the shadow shows the score as text
		// such as "Score: 100".
		GameObject score = Add("Score", 0f, 0f, typeof(GUIText), typeof(Score));
		score.SetActive(true);
		GameObject shadow = Add("ScoreShadow", 0f, 0f, typeof(GUIText), typeof(ScoreShadow));
		shadow.GetComponent<ScoreShadow>().guiCopy = score;
		shadow.SetActive(true);
		Hero.GetComponent<PlayerControl>().tauntProbability = 0f;
		GameObject goat = Enemy("Goat", 3f, 2);

		// The first rocket plays the gun sound, takes the Goat from 2 HP to 1 and leaves an
		// explosion clone.
		Do("key Fire1");
		Assert.True(Hero.transform.Find("Gun").audio.isPlaying);
		Assert.Equal(1, goat.GetComponent<Enemy>().HP);
		Assert.NotNull(GameObject.Find("Explosion(Clone)"));
		// The second rocket destroys the Goat and adds 100 points.
		Do("key Fire1");
		Assert.Null(GameObject.Find("Goat"));
		Assert.Equal(100, score.GetComponent<Score>().score);
		Assert.Equal("Score: 100", shadow.guiText.text);
		AudioClip[] taunts = Hero.GetComponent<PlayerControl>().taunts;
		// After the first kill, the hero's clip is taunts[1] by 1.2 s. The further 1.8 s wait
		// makes 3 s in all before a second target is placed.
		Do("wait 1.2");
		Assert.Same(taunts[1], Hero.audio.clip);
		Do("wait 1.8");
		// The Kid has 1 HP, so one rocket takes the score from 100 to 200. This time the hero's
		// clip is taunts[0].
		Enemy("Kid", 3f, 1);
		Do("key Fire1", "wait 1.2");
		Assert.Equal(200, score.GetComponent<Score>().score);
		Assert.Same(taunts[0], Hero.audio.clip);
		Assert.True(Hero.audio.isPlaying);

		// A solid wall to the left of the start, at x -1.5, has no Enemy component and should
		// survive rocket hits.
		GameObject wall = Add("Wall", -1.5f, 1f);
		Scenes.Box(wall, 1f, 2f, false);
		wall.SetActive(true);
		// Holding the axis at -1 for 0.2 s turns the hero left, then two rockets are fired at the
		// wall.
		Do("axis -1", "wait 0.2", "axis 0", "key Fire1", "key Fire1");
		// That makes five explosions: two from the Goat, one from the Kid and two from the wall
		// hits.
		Assert.Equal(5, Object.FindObjectsOfType(typeof(GameObject)).Count(go => go.name == "Explosion(Clone)"));
		// The object at Enemy keeps HP 2, so the leftward rockets did not get past the wall.
		Assert.Equal(2, Get<Enemy>("Enemy").HP);
		Assert.NotNull(GameObject.Find("Wall"));
	}

	[Fact]
	public void ABombCrateShotByARocketHurtsTheEnemiesNearItOnly()
	{
		PlayLevel(1);
		// The crate holds a Bomb and carries the BombPickup tag. Its blast template comes from
		// Engine.Asset, so spawned copies are named "Blast(Clone)".
		GameObject crate = Add("Crate", 3f, 1f, typeof(Bomb));
		crate.tag = "BombPickup";
		Scenes.Box(crate, 0.5f, 0.5f, true);
		crate.GetComponent<Bomb>().explosion = Engine.Asset(new GameObject("Blast"));
		// With radius 3 and the crate at x 3, the goat at x 5 is 2 units away and inside the
		// radius. The goat at x 9 is 6 units away and outside it.
		crate.GetComponent<Bomb>().bombRadius = 3f;
		crate.SetActive(true);
		Enemy("Near Goat", 5f, 1);
		Enemy("Far Goat", 9f, 1);
		// One rocket removes the crate, spawns the blast and kills only the 1-HP goat inside the
		// radius.
		Do("key Fire1");
		Assert.Null(GameObject.Find("Crate"));
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Assert.Null(GameObject.Find("Near Goat"));
		Assert.NotNull(GameObject.Find("Far Goat"));
	}

	[Fact]
	public void ABombCrateLandsAndIsPickedUp()
	{
		PlayLevel(1);
		// The parachute has a body and the crate has none. While the crate is parented, it falls
		// with the parachute.
		GameObject parachute = Add("Parachute", 4f, 6f, typeof(Animator), typeof(Rigidbody2D));
		GameObject crate = Add("Crate", 4f, 6f, typeof(BombPickup));
		crate.transform.parent = parachute.transform;
		// A solid 1 by 1 box plus a slightly larger 1.2 by 1.2 box marked true, which the hero
		// touches before reaching the solid one.
		Scenes.Box(crate, 1f, 1f, false);
		Scenes.Box(crate, 1.2f, 1.2f, true);
		crate.SetActive(true);
		parachute.SetActive(true);
		// On landing, the crate is unparented, the parachute's Animator gets Land set, and the
		// crate gains a Rigidbody2D of its own.
		Assert.True(WaitFor(() => crate.transform.parent == null));
		Assert.True(parachute.GetComponent<Animator>().GetBool("Land"));
		Assert.NotNull(crate.GetComponent<Rigidbody2D>());

		Do("axis 1");
		// Walking right reaches the crate within 2 s, and the bomb count on HeroSprite/Feet
		// becomes 1. A further 0.1 s is enough for the crate to be gone.
		Assert.True(WaitFor(() => Get<LayBombs>("HeroSprite/Feet").bombCount == 1, 2f));
		Do("wait 0.1");
		Assert.Null(GameObject.Find("Crate"));
	}

	[Fact]
	public void BuildAlienRebuildsAStoredAlienWithExactlyItsRowsParts()
	{
		// Part groups in table column order: column c of monsters_characters maps to prefixes[c -
		// 1], so column 7 is Mohawk.
		string[] prefixes = { "Bracelet", "Boots", "Head", "Glasses", "Headphones", "Helm", "Mohawk", "Kneepad", "Pants", "Shoulder", "Shield", "Thigh", "Vest", "Lightsaber", "BigGun", "MidGun", "SmallGun" };
		// Number of numbered children built per group, such as Bracelet01 to Bracelet10. Mohawk
		// has 0 because its single unnumbered child is in the fixed list below.
		int[] counts = { 10, 5, 5, 2, 2, 6, 0, 5, 5, 10, 5, 5, 10, 5, 4, 12, 8 };
		GameObject prefab = Engine.Asset(new GameObject("Alien"));
		// Four parts expected on every alien, plus the one Mohawk child. Mohawk sits at child
		// index 4, so Bracelet01 follows at index 5.
		List<string> parts = new List<string> { "alien_body", "Root_Bone", "dm-zero", "Particle View 01", "Mohawk" };
		for (int p = 0; p < prefixes.Length; p++)
			for (int n = 1; n <= counts[p]; n++)
				parts.Add(prefixes[p] + n.ToString("00"));
		foreach (string part in parts)
			new GameObject(part).transform.parent = prefab.transform;

		AlienGeneratorScript generator = Add("Aliens", 0f, 0f, typeof(Monster), typeof(AlienGeneratorScript)).GetComponent<AlienGeneratorScript>();
		// All 13 slots hold the same prefab, so whichever one is used carries every part name.
		generator.AlienPrefabs = Enumerable.Repeat(prefab, 13).ToArray();
		// The Monster on the same object supplies the monsters_characters table that is read back
		// at each build.
		generator.alienMonster = generator.GetComponent<Monster>();
		generator.bracelets = "Bracelet"; generator.Boots = "Boots"; generator.heads = "Head"; generator.glasses = "Glasses";
		generator.headphones = "Headphones"; generator.helms = "Helm"; generator.mohawk = "Mohawk"; generator.kneepads = "Kneepad";
		generator.pants = "Pants"; generator.shoulders = "Shoulder"; generator.shields = "Shield"; generator.thighs = "Thigh";
		generator.vests = "Vest"; generator.lightsaber = "Lightsaber"; generator.BG_guns = "BigGun"; generator.MD_guns = "MidGun"; generator.SM_guns = "SmallGun";
		generator.gameObject.SetActive(true);
		// Generating alone builds no alien, so newAlien is still null afterwards.
		generator.gameObject.SendMessage("GenerateAliens");
		Assert.Null(generator.newAlien);

		for (int build = 0; build < 20; build++)
		{
			// Each build is checked against row alienCounter as read after buildAlien returns,
			// which must be the row it just used.
			GameObject alien = generator.buildAlien();
			string[,] table = generator.alienMonster.monsters_characters;
			HashSet<string> expected = new HashSet<string> { "alien_body", "Root_Bone", "dm-zero", "Particle View 01" };
			for (int column = 1; column < 18; column++)
				if (table[generator.alienCounter, column] != "0")
					expected.Add(column == 7 ? "Mohawk" : prefixes[column - 1] + table[generator.alienCounter, column]);
			// Fifteen means each row names 11 parts besides the four fixed ones.
			Assert.Equal(15, expected.Count);
			Assert.True(alien.activeSelf);
			// Only the row's parts may stay active. Any other child left active, or a listed part
			// left inactive, makes the sets differ.
			Assert.Equal(expected, Enumerable.Range(0, alien.transform.childCount).Select(i => alien.transform.GetChild(i)).Where(t => t.gameObject.activeSelf).Select(t => t.name).ToHashSet());
		}
		// Child 5 is Bracelet01, which is still active on the prefab itself, so builds only toggle
		// parts on the copies.
		Assert.True(prefab.transform.GetChild(5).gameObject.activeSelf);
	}

	[Fact]
	public void TheCameraFollowsTheHeroUntilItFallsIntoTheRemoverWhichDestroysAnythingElse()
	{
		PlayLevel(1);
		Transform camera = GameObject.Find("_mainCamera").transform;
		// After half a second walking right, the camera's x equals the hero's x exactly.
		Do("axis 1", "wait 0.5");
		Assert.Equal(Hero.transform.position.x, camera.position.x);
		Assert.Equal(-17.26785f, camera.position.z);

		// A falling barrel at x -12 is removed within 2 s without touching DEATHS, which stays 0
		// because it is not the hero.
		GameObject barrel = Add("Barrel", -12f, 0f, typeof(Rigidbody2D));
		Scenes.Box(barrel, 1f, 1f, false);
		barrel.SetActive(true);
		Assert.True(WaitFor(() => GameObject.Find("Barrel") == null, 2f));
		Assert.Equal(0, PlayerPrefs.GetInt("DEATHS"));

		// Seeding DEATHS at 2 lets the hero's fall be seen as a single increment to 3.
		PlayerPrefs.SetInt("DEATHS", 2);
		Do("axis -1");
		// Once the hero is in the remover, CameraFollow turns off. The camera then stays more than
		// 1 unit above the hero, the health bar is gone and the continue popup shows.
		Assert.True(WaitFor(() => !camera.GetComponent<CameraFollow>().enabled));
		Do("axis 0", "wait 0.5");
		Assert.True(camera.position.y > Hero.transform.position.y + 1f);
		Assert.Null(GameObject.Find("HealthBar"));
		Assert.Equal(3, PlayerPrefs.GetInt("DEATHS"));
		Assert.True(Shown("UI Root/Panel - Continue Popup"));
	}

	[Fact]
	public void OneMusicPlayerPlaysOnThroughSceneLoadsAndStopsAndStarts()
	{
		// This test starts at the menu without PlayLevel, where the music object already plays.
		GameObject music = GameObject.Find("MusicPlayer");
		Assert.True(music.audio.isPlaying);
		Do("click UI Root/Panel - Menu/PlayButton");
		// The same MusicPlayer object survives the scene loads, and the level has no second
		// AudioListener.
		Assert.Same(music, GameObject.Find("MusicPlayer"));
		Do("click UI Root/Grid World 1/LevelItem - 1");
		Assert.Same(music.GetComponent<AudioListener>(), Assert.Single(Object.FindObjectsOfType(typeof(AudioListener))));
		// Pausing, returning to the menu and waiting 5 s do not stop the music.
		Do("click UI Root/Panel - GameUI/PauseButton", "click UI Root/Panel - Pause Popup/ReturnButton", "wait 5");
		Assert.True(music.audio.isPlaying);
		Do("click UI Root/BackButton");
		Assert.Single(Object.FindObjectsOfType(typeof(MusicPlayer)));
		Assert.Same(music.GetComponent<MusicPlayer>(), MusicPlayer.Instance);
		MusicPlayer.startMusic();
		Assert.True(music.audio.isPlaying);
		MusicPlayer.stopMusic();
		Assert.False(music.audio.isPlaying);
		// restoreVolumeForFXSound reads FX_VOLUME_GAMEPLAY, so setting 0.25 before the call yields
		// a volume of 0.25.
		PlayerPrefs.SetFloat("FX_VOLUME_GAMEPLAY", 0.25f);
		MusicPlayer.restoreVolumeForFXSound();
		Assert.Equal(0.25f, music.audio.volume);
	}

	[Fact]
	public void ALevelStartsAsANewGameOrAReloadWithItsHud()
	{
		// Non-zero leftovers from an earlier run, which a fresh start of level 12 must clear. The
		// asserted sum of the four values is 0.
		PlayerPrefs.SetInt("STARS.Level12.specialstar1", 1);
		PlayerPrefs.SetInt("Level12.COINS", 5);
		PlayerPrefs.SetInt("DEATHS", 1);
		PlayerPrefs.SetInt("CONTINUED_LEVEL", 1);
		// Starting the level issues exactly one interstitial request.
		int interstitials = Reign.AdsServerCL.interstitialRequests;
		PlayLevel(12);
		Assert.Equal(interstitials + 1, Reign.AdsServerCL.interstitialRequests);
		Assert.Equal(0, PlayerPrefs.GetInt("STARS.Level12.specialstar1") + PlayerPrefs.GetInt("Level12.COINS") + PlayerPrefs.GetInt("DEATHS") + PlayerPrefs.GetInt("CONTINUED_LEVEL"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("Level.Level12.CURRENT_CHECKPOINT_X"));
		string ui = "UI Root/Panel - GameUI/";
		// Level 12 shows the winter variants of the buttons. The label carries a leading space.
		Assert.True(Shown(ui + "LeftButtonWinter") && !Shown(ui + "LeftButton") && !Shown(ui + "PauseButton"));
		Assert.Equal(" Level 12", Get<UILabel>(ui + "LabelLevel").text);
		Assert.True(Get<UITexture>(ui + "Heart3").enabled && !Get<UITexture>(ui + "Star1").enabled);

		// The star, a coin and the checkpoint are collected in that order. Then the hero is
		// dropped to y -5 so it dies once, taking DEATHS from 0 to 1.
		PlaceHeroAt("SpecialStar1");
		PlaceHeroAt("Monedas/Coin");
		PlaceHeroAt("CheckPoint");
		Hero.transform.position = new Vector3(-12f, -5f, 0f);
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("DEATHS") == 1));
		// One more frame is needed before the star is stored and the HUD swaps the Star1 and
		// Heart3 icons.
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("STARS.Level12.specialstar1"));
		Assert.True(Get<UITexture>(ui + "Star1").enabled && !Get<UITexture>(ui + "Heart3").enabled);
		// After touching the CheckPoint, the hero and camera respawn at x 20 rather than at the
		// stored start value of 1.
		Assert.Equal(20f, Hero.transform.position.x);
		Assert.Equal(20f, GameObject.Find("_mainCamera").transform.position.x);

		Do("click " + ui + "PauseButtonWinter", "click UI Root/Panel - Pause Popup/ReturnButton", "click UI Root/Grid World 1/LevelItem - 1");
		// Going back to level 1 brings up the tutorial and the non-winter buttons.
		Assert.True(Shown("Tutorial/TutorialScript") && Shown(ui + "LeftButton") && !Shown(ui + "LeftButtonWinter"));
	}

	[Fact]
	public void OnScreenButtonsAndKeysDriveTheHeroWithinItsLimits()
	{
		PlayLevel(1);
		string ui = "UI Root/Panel - GameUI/";
		Rigidbody2D body = Hero.rigidbody2D;
		// Holding the on-screen right button for 1 s gives a speed of at least 4 but no more than
		// maxSpeed. The pressed button is drawn with alpha 150/255, and 100/255 once released.
		Do("press " + ui + "RightButton", "wait 1");
		Assert.InRange(body.velocity.x, 4f, Hero.GetComponent<PlayerControl>().maxSpeed);
		Assert.True(Hero.transform.position.x > 4f);
		Assert.Equal(150f / 255f, Get<UITexture>(ui + "RightButton").color.a);
		Do("release " + ui + "RightButton", "wait 1");
		Assert.Equal(0f, body.velocity.x);
		Assert.Equal(100f / 255f, Get<UITexture>(ui + "RightButton").color.a);

		// Dragging from the right button onto the left one clears the right flag and reverses the
		// hero, whose negative x scale shows it facing left.
		Do("press " + ui + "RightButton", "drag " + ui + "DragArea > " + ui + "LeftButton", "wait 0.3");
		Assert.False(Get<GameControl>("GameControl").pressedRightButton);
		Assert.True(body.velocity.x < 0f);
		Assert.True(Hero.transform.localScale.x < 0f);
		Assert.True(Get<ParticleSystem>("HeroSprite/TrailRight").enableEmission);
		// OnDragOut ends the drag, so after 1 s the hero has stopped and no left press is held.
		Find(ui + "DragArea").SendMessage("OnDragOut");
		Do("wait 1");
		Assert.Equal(0f, body.velocity.x);
		Assert.False(Get<GameControl>("GameControl").pressedLeftButton);

		// The jump button gives an upward speed above 10. A Jump key while rising does not raise
		// it, since the speed is lower after.
		Do("press " + ui + "JumpButton");
		float rising = body.velocity.y;
		Assert.True(rising > 10f);
		Do("key Jump");
		Assert.True(body.velocity.y < rising);
		// After 2 s the hero has landed, so the key jumps again above 10.
		Do("wait 2", "key Jump");
		Assert.True(body.velocity.y > 10f);

		Do("click " + ui + "PauseButton", "click UI Root/Panel - Pause Popup/ReturnButton", "click UI Root/BackButton");
		// Level 11 has the winter buttons, and dragging across them must log no ERROR while still
		// moving the hero left.
		PlayLevel(11);
		Assert.DoesNotContain("ERROR", Logged("press " + ui + "RightButtonWinter", "drag " + ui + "DragArea > " + ui + "LeftButtonWinter", "wait 0.3"));
		Assert.True(Hero.rigidbody2D.velocity.x < 0f);
	}

	[Fact]
	public void PlatformsCarryFallOrRiseOnTouchAndTheGravityTrapFallsOnceUntilAKiller()
	{
		PlayLevel(1);
		// Expected gravity after a touch for each kind: the carrier keeps 0, the falling platform
		// sinks at 0.3 and the inverse one rises at -0.3.
		Type[] kinds = { typeof(PlatformConditions), typeof(PlatformFallingConditions), typeof(PlatformInverseFallingConditions) };
		float[] gravity = { 0f, 0.3f, -0.3f };
		for (int i = 0; i < kinds.Length; i++)
		{
			// Platforms are 6 units apart at x 6, 12 and 18, start with no gravity, and only the
			// carrier is kinematic.
			GameObject platform = Add("Platform", 6f + 6f * i, 4f, typeof(Rigidbody2D), kinds[i]);
			platform.rigidbody2D.gravityScale = 0f;
			platform.rigidbody2D.isKinematic = i == 0;
			platform.rigidbody2D.mass = 50f;
			platform.layer = LayerMask.NameToLayer("ground");
			Scenes.Box(platform, 3f, 0.5f, false);
			platform.SetActive(true);
			Hero.transform.position = platform.transform.position + new Vector3(0f, 1.5f, 0f);
			Assert.True(WaitFor(() => Hero.transform.parent == platform.transform, 1f));
			Assert.Equal(gravity[i], platform.rigidbody2D.gravityScale);
			float y = Hero.transform.position.y;
			Do("wait 3");
			// Over 3 s, only the inverse platform lifts the hero more than 5 units.
			Assert.Equal(i == 2, Hero.transform.position.y > y + 5f);
			Do("key Jump", "wait 0.3");
			Assert.Null(Hero.transform.parent);
			// Deactivating each platform leaves the next one alone in that area.
			platform.SetActive(false);
		}

		// A part with a body of its own rides alone, and is let go when it leaves.
		GameObject ride = Add("Platform", 6f, 4f, typeof(Rigidbody2D), typeof(PlatformConditions));
		ride.rigidbody2D.isKinematic = true;
		Scenes.Box(ride, 3f, 0.5f, false);
		ride.SetActive(true);
		GameObject part = Add("UpperBody", 6f, 5f, typeof(Rigidbody2D));
		part.tag = "PlayerUpperBody";
		Scenes.Box(part, 1f, 1f, false);
		part.SetActive(true);
		// The tagged part is parented once it rests on the platform. Lifting it to y 9 unparents
		// it within 0.1 s.
		Assert.True(WaitFor(() => part.transform.parent == ride.transform, 1f));
		part.transform.position = new Vector3(6f, 9f, 0f);
		Do("wait 0.1");
		Assert.Null(part.transform.parent);

		GameObject mini = Add("MiniPlatform", 24f, 0.5f, typeof(Rigidbody2D));
		mini.rigidbody2D.isKinematic = true;
		GameObject sensor = Add("Sensor", 24f, 0.5f, typeof(PlatformMiniFallingConditions));
		// The trigger sits on a child sensor. Touching it turns the parent's body dynamic with
		// gravity 0.3.
		sensor.transform.parent = mini.transform;
		Scenes.Box(sensor, 1f, 1f, true);
		mini.SetActive(true);
		sensor.SetActive(true);
		PlaceHeroAt("MiniPlatform");
		Assert.False(mini.rigidbody2D.isKinematic);
		Assert.Equal(0.3f, mini.rigidbody2D.gravityScale);

		GameObject rock = Add("Rock", 34f, 6f, typeof(Rigidbody2D));
		rock.rigidbody2D.gravityScale = 0f;
		GameObject trigger = Add("Trigger", 34f, 3f, typeof(TrapGravityFall));
		trigger.transform.parent = Add("Holder", 34f, 6f).transform;
		// The chain is Rock, then Holder, then Trigger. The trigger box spans y 1 to 5 below the
		// rock.
		trigger.transform.parent.parent = rock.transform;
		Scenes.Box(trigger, 1f, 4f, true);
		trigger.SetActive(true);
		trigger.transform.parent.gameObject.SetActive(true);
		// Activating the root last brings the whole chain live in the same step.
		rock.SetActive(true);
		GameObject spikes = Add("Spikes", 34f, -8f);
		// Box returns the added shape. Setting its tag marks the spikes as a killer.
		Scenes.Box(spikes, 2f, 1f, true).tag = "killer";
		spikes.SetActive(true);
		// The touch gives the rock gravity 0.3. When the rock reaches the spikes it is deactivated
		// with its gravity back to 0.
		PlaceHeroAt("Rock/Holder/Trigger");
		Assert.Equal(0.3f, rock.rigidbody2D.gravityScale);
		Assert.True(WaitFor(() => !rock.activeSelf));
		Assert.Equal(0f, rock.rigidbody2D.gravityScale);
	}

	[Fact]
	public void CreaturesChaseAnimateShootSpawnGrowlAndRunInPlace()
	{
		PlayLevel(1);
		GameObject bat = Add("Bat", -10f, 6f, typeof(FollowSlowlyScript));
		// The bat starts left of the hero at x -10. Within 20 frames it has moved past x -9 and is
		// mirrored to negative x scale.
		bat.GetComponent<FollowSlowlyScript>().objetivoPersecucion = Hero.transform;
		bat.SetActive(true);
		Texture[] textures = { new Texture(), new Texture(), new Texture() };
		GameObject slime = Add("Slime", 40f, 6f, typeof(Enemys));
		slime.GetComponent<Enemys>().enemyTexture = textures;
		slime.GetComponent<Enemys>().enemyMaterial = new Material((Shader)null);
		slime.SetActive(true);
		HashSet<Texture> shown = new HashSet<Texture>();
		// Over 20 frames the slime's material shows all three textures.
		for (int frame = 0; frame < 20; frame++)
		{
			Engine.Step();
			shown.Add(slime.GetComponent<Enemys>().enemyMaterial.mainTexture);
		}
		Assert.Equal(3, shown.Count);
		Assert.True(bat.transform.position.x > -9f);
		Assert.True(bat.transform.localScale.x < 0f);

		GameObject turret = Add("Turret", 50f, 10f, typeof(Shooter));
		string[] aims = { "ObjectiveLeft", "ObjectiveRight", "ObjectiveDown", "OriginShoot" };
		float[,] at = { { -3f, 0f }, { 3f, 0f }, { 0f, -3f }, { 0f, 0f } };
		for (int i = 0; i < 4; i++)
			new GameObject(aims[i]).transform.SetParent(turret.transform, false);
		for (int i = 0; i < 4; i++)
			turret.transform.GetChild(i).localPosition = new Vector3(at[i, 0], at[i, 1], 0f);
		turret.GetComponent<Shooter>().shoot = Engine.Asset(new GameObject("Bullet"));
		turret.GetComponent<Shooter>().shootSpeed = 0.5f;
		turret.SetActive(true);
		Engine.Step();
		Engine.Step();
		Assert.Equal(7, turret.transform.childCount);
		Transform[] bullets = { turret.transform.GetChild(4), turret.transform.GetChild(5), turret.transform.GetChild(6) };
		// Bullets appear one unit from the origin toward the left, right and down aims.
		Assert.Equal(new Vector3(49f, 10f, 0f), bullets[0].position);
		Assert.Equal(new Vector3(51f, 10f, 0f), bullets[1].position);
		Assert.Equal(new Vector3(50f, 9f, 0f), bullets[2].position);
		Do("wait 0.1");
		// By 0.1 s the first bullet is destroyed, while the turret again holds seven children.
		Assert.True(bullets[0] == null && turret.transform.childCount == 7);

		GameObject spawner = Add("Spawner", 60f, 10f, typeof(Spawner));
		spawner.GetComponent<Spawner>().enemies = new GameObject[] { Engine.Asset(new GameObject("Imp")) };
		// The first imp comes after 1 s and then one every 2 s: none at 0.9 s, one at 1.1 s, and
		// two at 3.1 s.
		spawner.GetComponent<Spawner>().spawnDelay = 1f;
		spawner.GetComponent<Spawner>().spawnTime = 2f;
		ParticleSystem smoke = new GameObject("Smoke", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
		smoke.transform.parent = spawner.transform;
		spawner.SetActive(true);
		Do("wait 0.9");
		Assert.Null(GameObject.Find("Imp(Clone)"));
		Do("wait 0.2");
		Assert.Single(GameObject.FindObjectsOfType(typeof(GameObject)), go => go.name == "Imp(Clone)");
		// The child smoke plays when an imp spawns.
		Assert.True(smoke.isPlaying);
		Do("wait 2");
		Assert.Equal(2, Object.FindObjectsOfType(typeof(GameObject)).Count(go => go.name == "Imp(Clone)"));

		RuntimeAnimatorController[] moods = Enumerable.Range(0, 12).Select(i => new RuntimeAnimatorController()).ToArray();
		GameObject troll = Add("Troll", 70f, 1f, typeof(Animator), typeof(SpriteRenderer), typeof(AnimationSpeed));
		AnimationSpeed speed = troll.GetComponent<AnimationSpeed>();
		// The first six controllers are calm moods and the last six are the matching growls.
		speed.arrayAnimators = moods.Take(6).ToArray();
		speed.growlAnimator = moods.Skip(6).ToArray();
		speed.arraySprites = new Sprite[0];
		speed.speedAnimation = 2f;
		troll.SetActive(true);
		Engine.Step();
		Animator animator = troll.GetComponent<Animator>();
		RuntimeAnimatorController calm = animator.runtimeAnimatorController;
		Assert.Contains(calm, speed.arrayAnimators);
		Assert.Equal(2f, animator.speed);
		speed.activateGrowl();
		// A growl uses the entry at the same index as the current calm controller, and after 2.1 s
		// the calm one is back.
		Assert.Equal(speed.growlAnimator[Array.IndexOf(speed.arrayAnimators, calm)], animator.runtimeAnimatorController);
		Do("wait 2.1");
		Assert.Same(calm, animator.runtimeAnimatorController);

		GameObject elf = Add("Elf", 80f, 1f, typeof(Animator), typeof(HeadLookAt));
		elf.SetActive(true);
		// HeadLookAt sets Jump within 40 s and a Speed of 0.002, while the elf's position never
		// changes.
		Assert.True(WaitFor(() => elf.GetComponent<Animator>().GetBool("Jump"), 40f));
		Assert.Equal(0.002f, elf.GetComponent<Animator>().GetFloat("Speed"));
		Assert.Equal(new Vector3(80f, 1f, 0f), elf.transform.position);
	}

	[Fact]
	public void DecorationsSpinFollowSortPauseAndLog()
	{
		PlayLevel(1);
		GameObject apple = Add("Apple", 40f, 5f, typeof(AppleAnimator));
		GameObject spinning = Add("Spinning Coin", 41f, 5f, typeof(SpriteRenderer), typeof(CoinRotation));
		GameObject circling = Add("Circling Coin", 42f, 5f, typeof(SpriteRenderer), typeof(CoinVisibilityController), typeof(CoinCircleRotation));
		GameObject hidden = Add("Hidden Coin", 43f, 5f, typeof(CoinVisibilityController), typeof(CoinCircleRotation));
		GameObject follower = Add("Halo", 0f, 0f, typeof(FollowPlayer));
		follower.GetComponent<FollowPlayer>().offset = new Vector3(0f, 2f, 0f);
		GameObject sparks = Add("Sparks", 0f, 0f, typeof(ParticleSystem), typeof(Renderer), typeof(ParticleSortingLayer));
		GameObject snow = Add("Snow", 0f, 0f, typeof(ParticleSystem), typeof(Renderer), typeof(SetParticleSortingLayer));
		snow.GetComponent<SetParticleSortingLayer>().sortingLayerName = "background";
		GameObject[] placed = { apple, spinning, circling, hidden, follower, sparks, snow, Add("Pauser", 0f, 0f, typeof(Pauser)), Add("Sign", 0f, 0f, typeof(MouseLeftScript)) };
		foreach (GameObject go in placed)
			go.SetActive(true);
		Do("wait 0.5");
		Assert.NotEqual(0f, apple.transform.rotation.y);
		Assert.NotEqual(0f, spinning.transform.rotation.z);
		Assert.NotEqual(0f, circling.transform.rotation.z);
		// The hidden coin has no SpriteRenderer and does not turn, unlike the circling one that
		// has it.
		Assert.Equal(0f, hidden.transform.rotation.z);
		Assert.True(Get<ParticleSystem>("Monedas/Coin/CoinSpinEffect").renderer.enabled);
		// The halo sits exactly 2 units above the hero's upper body.
		Assert.Equal(Find("HeroSprite/UpperBody").transform.position + new Vector3(0f, 2f, 0f), follower.transform.position);
		// ParticleSortingLayer puts the sparks in foreground at order 2, while the snow takes its
		// layer from sortingLayerName.
		Assert.Equal("foreground", sparks.GetComponent<Renderer>().sortingLayerName);
		Assert.Equal(2, sparks.GetComponent<Renderer>().sortingOrder);
		Assert.Equal("background", snow.GetComponent<Renderer>().sortingLayerName);

		// P toggles the time scale between 0 and 1.
		Do("key P");
		Assert.Equal(0f, Time.timeScale);
		Do("key P");
		Assert.Equal(1f, Time.timeScale);

		// Pressing the sign logs its message.
		Assert.Contains("Estoy pulsando izqda", Logged("press Sign"));
	}

	[Fact]
	public void ImageEffectsDrawEachFrameWithTheirMaterialAndValues()
	{
		PlayLevel(1);
		Camera camera = Camera.main;
		// drawnWith and drawnFrom on this target record the material and source of the last draw
		// into it.
		camera.targetTexture = new RenderTexture(64, 64, 0);
		Shader shader = new Shader();
		foreach (Type effect in new Type[] { typeof(SepiaToneEffect), typeof(TwirlEffect), typeof(VortexEffect) })
		{
			// Effects are added one at a time, and each is disabled at the end of its turn so the
			// next draws alone.
			ImageEffectBase image = (ImageEffectBase)camera.gameObject.AddComponent(effect);
			image.shader = shader;
			Engine.Step();
			Material material = camera.targetTexture.drawnWith;
			Assert.Same(shader, material.shader);
			Assert.NotNull(camera.targetTexture.drawnFrom);
			if (effect != typeof(SepiaToneEffect))
			{
				// Twirl and Vortex both set an angle of 50, but differ in radius: 0.3 for Twirl
				// and 0.4 for Vortex.
				Assert.Equal(50f, material.GetFloat("_Angle"));
				Assert.Equal(effect == typeof(TwirlEffect) ? 0.3f : 0.4f, material.GetVector("_CenterRadius").z);
			}
			// Clearing the record and stepping again shows that the same material is drawn each
			// frame and is not created anew.
			camera.targetTexture.drawnWith = null;
			Engine.Step();
			Assert.Same(material, camera.targetTexture.drawnWith);
			image.enabled = false;
		}
	}

	[Fact]
	public void NightToDayFadesFromNightToDayOnceActivated()
	{
		PlayLevel(1);
		// Removing the level's DayToNight leaves only the placed component to change the ground
		// color.
		Object.Destroy(GameObject.Find("DayToNight"));
		foreach (Type kind in new Type[] { typeof(NightToDay), typeof(NightToDayWinter) })
		{
			GameObject dawn = Add("NightToDay", 0f, 0f, kind);
			dawn.SetActive(true);
			PlaceHeroAt("TriggerNight");
			Do("wait 0.2");
			Color ground = Get<SpriteRenderer>("Ground").color;
			// Shortly after the trigger the ground is night-tinted, with blue above red by more
			// than 0.2. After 3 s red exceeds 0.9.
			Assert.True(ground.b > ground.r + 0.2f);
			Do("wait 3");
			Assert.True(Get<SpriteRenderer>("Ground").color.r > 0.9f);
			Hero.transform.position = new Vector3(1f, 1f, 0f);
			// A second touch after moving away keeps the day color, so the fade runs once.
			PlaceHeroAt("TriggerNight");
			Do("wait 0.2");
			Assert.True(Get<SpriteRenderer>("Ground").color.r > 0.9f);
			Hero.transform.position = new Vector3(1f, 1f, 0f);
			// Destroying this component and stepping one frame lets the next kind start alone.
			Object.Destroy(dawn);
			Engine.Step();
		}
	}
}
