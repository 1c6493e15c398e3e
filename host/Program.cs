// The start: a console program that does Unity's part for the game's scripts. It registers the
// scenes, loads the main menu and reads typed commands, one a line, until "quit" or the end of input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ElfPlatformer");
		Directory.CreateDirectory(folder);
		PlayerPrefs.path = args.Length > 0 ? args[0] : Path.Combine(folder, "PlayerPrefs.txt");
		Scenes.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Commands.Run(line))
				return;
		PlayerPrefs.Save();
	}
}
