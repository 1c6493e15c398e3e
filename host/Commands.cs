// The typed commands: NGUI taps, presses and drags on objects by their paths, keys, the horizontal
// axis, waiting, and a look at the screen's labels.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Commands
{
	// Each tap, press, release or key runs this long, so the screen has settled when the next command comes.
	public const float settle = 0.1f;

	// Runs one command line; false on quit.
	public static bool Run(string line)
	{
		string[] part = line.Trim().Split(new char[] { ' ' }, 2);
		string argument = part.Length > 1 ? part[1].Trim() : "";
		switch (part[0])
		{
			case "click":
				Send(argument, "OnClick", null, true);
				Engine.Wait(settle);
				break;
			case "press":
				Send(argument, "OnPress", true, true);
				Engine.Wait(settle);
				break;
			case "release":
				Send(argument, "OnPress", false, false);
				Engine.Wait(settle);
				break;
			case "drag":
				// A touch slides from one object onto another: "drag FROM > TO".
				string[] ends = argument.Split(new string[] { " > " }, 2, StringSplitOptions.None);
				Send(ends[0], "OnDragOut", null, false);
				Send(ends.Length > 1 ? ends[1] : "", "OnDragOver", null, false);
				Engine.Wait(settle);
				break;
			case "key":
				Input.Tap(argument);
				Engine.Wait(settle);
				break;
			case "axis":
				Input.Hold(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "wait":
				Engine.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "show":
				Console.Write(Show());
				break;
			case "quit":
				PlayerPrefs.Save();
				return false;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + part[0]);
				break;
		}
		return true;
	}

	// A tap or a press puts the pointer over the object first.
	static void Send(string path, string message, object value, bool pointerOver)
	{
		GameObject target = GameObject.Find(path);
		if (target == null)
			Console.WriteLine("nothing to tap at " + path);
		else
		{
			if (pointerOver)
				target.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
			target.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
	}

	// The scene's name, then each label on screen with its path and text.
	public static string Show()
	{
		StringBuilder screen = new StringBuilder(Application.loadedLevelName + "\n");
		foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
		{
			if (!label.enabled)
				continue;
			string path = label.name;
			for (Transform t = label.transform.parent; t != null; t = t.parent)
				path = t.name + "/" + path;
			screen.Append(path + ": " + label.text + "\n");
		}
		return screen.ToString();
	}
}
