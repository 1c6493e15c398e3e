// Stand-in for the NGUI UI kit (not to be had here): the widgets, buttons, event lists, grid,
// progress bar, animation helper and localization that the game's menus call. Taps arrive as the
// NGUI messages OnClick, OnPress, OnDragEnd and OnDragOver.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	// The nearest widget above this one.
	public UIWidget parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
				if (t.GetComponent<UIWidget>() != null)
					return t.GetComponent<UIWidget>();
			return null;
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		if (isEnabled && enabled)
			EventDelegate.Execute(onClick);
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onDragEnd = new List<EventDelegate>();
	public List<EventDelegate> onDragOver = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}

	void OnDragEnd()
	{
		EventDelegate.Execute(onDragEnd);
	}

	void OnDragOver()
	{
		EventDelegate.Execute(onDragOver);
	}
}

[Serializable]
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate(MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	EventDelegate()
	{
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
			if (del.target != null)
				Engine.Call(del.target, del.methodName, del.parameters);
	}
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;

	public void Reposition()
	{
		int index = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
				continue;
			int column = maxPerLine > 0 ? index % maxPerLine : index;
			int row = maxPerLine > 0 ? index / maxPerLine : 0;
			child.localPosition = new Vector3(column * cellWidth, -row * cellHeight, child.localPosition.z);
			index++;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	float current;

	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}

public class UITweener : MonoBehaviour
{
}

public class TweenVolume : UITweener
{
}

public class UICamera : MonoBehaviour
{
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject child = (GameObject)UnityEngine.Object.Instantiate(prefab);
		// Here the copy keeps the prefab's name exactly, while Unity's Instantiate adds "(Clone)",
		// which NGUI's AddChild keeps; NGUI also resets the child's local position, rotation and
		// scale, which this stub does not.
		child.name = prefab.name;
		child.layer = parent.layer;
		child.transform.SetParent(parent.transform, false);
		return child;
	}
}

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
	public enum EnableCondition { DoNothing, EnableThenPlay, IgnoreDisabledState }
	public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}

public static class ActiveAnimation
{
	public static void Play(Animation anim, string clipName, AnimationOrTween.Direction playDirection, AnimationOrTween.EnableCondition enableBeforePlay, AnimationOrTween.DisableCondition disableCondition)
	{
		if (enableBeforePlay == AnimationOrTween.EnableCondition.EnableThenPlay)
			anim.gameObject.SetActive(true);
		// playDirection and disableCondition are ignored, so the clip always plays forward and the
		// object is never disabled afterwards; NGUI can play in reverse and disable on finish.
		anim.Play(clipName);
	}
}

public static class Localization
{
	static Dictionary<string, string> table;

	// The game's table: one "KEY = text" a line in Resources/Localization.txt.
	public static string Get(string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt")))
			{
				int split = line.IndexOf(" = ");
				if (split > 0)
					table[line.Substring(0, split)] = line.Substring(split + 3);
			}
		}
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}
}
