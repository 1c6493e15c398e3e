// The scenes in build order, and the helpers their builders make objects with. Each builder makes
// just the objects the scene's scripts look up, with their names, tags, components, inspector fields
// and UI event wiring.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("LevelSelection", LevelSelection);
		for (int level = 1; level <= 21; level++)
		{
			int number = level;
			Engine.AddScene(GameControl.GetLevelNameStatic(number), () => Level(number));
		}
	}

	// Registers the scenes and loads the first.
	public static void Start()
	{
		Register();
		Application.LoadLevel(0);
		Engine.Wait(Commands.settle);
	}

	static GameObject Make(string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		return go;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, params Type[] components)
	{
		GameObject go = Make(name, parent, components);
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	static T Make<T>(string name, GameObject parent) where T : Component
	{
		return Make(name, parent, typeof(T)).GetComponent<T>();
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	// A tappable texture whose UIButton runs target's method.
	static UITexture Button(string name, GameObject parent, MonoBehaviour target, string method)
	{
		GameObject go = Make(name, parent, typeof(UITexture), typeof(UIButton));
		if (target != null)
			go.GetComponent<UIButton>().onClick.Add(new EventDelegate(target, method));
		return go.GetComponent<UITexture>();
	}

	// A texture held and let go: its trigger runs target's press and release methods.
	static UIEventTrigger HoldButton(string name, GameObject parent, MonoBehaviour target, string press, string release)
	{
		UIEventTrigger trigger = Make(name, parent, typeof(UITexture), typeof(UIEventTrigger)).GetComponent<UIEventTrigger>();
		trigger.onPress.Add(new EventDelegate(target, press));
		trigger.onRelease.Add(new EventDelegate(target, release));
		return trigger;
	}

	public static Collider2D Box(GameObject go, float width, float height, bool trigger)
	{
		Collider2D box = go.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static ParticleSystem Particles(string name, GameObject parent)
	{
		return Make(name, parent, typeof(ParticleSystem), typeof(Renderer)).GetComponent<ParticleSystem>();
	}

	// A placeholder sound: every clip plays for one second.
	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		clip.length = 1f;
		return clip;
	}

	static void SoundManager()
	{
		SoundManager sound = Make("SoundManager", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<SoundManager>();
		string[] names = { "coin", "checkpoint", "enemy", "specialstar", "specialobject", "unused", "lose", "win", "unused", "death", "unused", "uiclick" };
		sound.soundList = Array.ConvertAll(names, Clip);
	}

	static FBManagerButton FacebookButton(GameObject parent, string click)
	{
		UITexture button = Button("FacebookButton", parent, null, null);
		FBManagerButton facebook = button.gameObject.AddComponent<FBManagerButton>();
		facebook.buttonFacebook = Label("Label", button.gameObject, "facebook");
		facebook.fLetter = Make("F", button.gameObject, typeof(UITexture));
		facebook.UIFBButton = button.gameObject;
		button.GetComponent<UIButton>().onClick.Add(new EventDelegate(facebook, click));
		return facebook;
	}
}
