// Each test starts the game afresh, as a player would: no saved progress, the main menu loaded.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Playing
{
	protected Playing()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameControl.newGame = 1;
		FB.Logout();
		FB.refuseLogin = false;
		FB.posts.Clear();
		Scenes.Start();
	}

	protected static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	// Runs the commands and returns what the game logged meanwhile.
	protected static string Logged(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Do(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	// Plays on until the condition holds, as a player watches for it; false when it never comes.
	protected static bool WaitFor(Func<bool> condition, float seconds = 10f)
	{
		for (float t = 0f; t < seconds && !condition(); t += Engine.frameTime)
			Engine.Step();
		return condition();
	}

	protected static string Screen { get { return Commands.Show(); } }

	protected static GameObject Find(string path)
	{
		string[] part = path.Split(new char[] { '/' }, 2);
		GameObject root = GameObject.Find("/" + part[0]);
		return part.Length == 1 ? root : root.transform.Find(part[1]).gameObject;
	}

	protected static T Get<T>(string path)
	{
		return Find(path).GetComponent<T>();
	}

	protected static bool Shown(string path)
	{
		return Find(path).activeInHierarchy;
	}

	protected static GameObject Hero { get { return GameObject.Find("HeroSprite"); } }

	// Puts the hero on an object, as if it had walked there, and plays a frame.
	protected static void PlaceHeroAt(string path)
	{
		Hero.transform.position = Find(path).transform.position;
		Engine.Step();
		Engine.Step();
	}

	// Walks left off the ground into the pit.
	protected static void FallIntoThePit()
	{
		int deaths = PlayerPrefs.GetInt("DEATHS");
		Do("axis -1");
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("DEATHS") != deaths));
		Do("axis 0", "wait 0.5");
	}

	// Opens a level from the level selection, as a new game.
	protected static void PlayLevel(int level)
	{
		for (int unlocked = 1; unlocked < level; unlocked++)
			PlayerPrefs.SetInt(string.Format("Level.{0:000}.StarsCount", unlocked), 1);
		Do("click UI Root/Panel - Menu/PlayButton", "click UI Root/Grid World " + (level > 10 ? 2 : 1) + "/LevelItem - " + level);
	}
}
