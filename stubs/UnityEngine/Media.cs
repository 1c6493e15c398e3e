// Stand-in for the Unity engine (not rebuilt): rendering, animation and sound kept as plain state.
// Nothing is drawn or heard; each call stores what it was given, and a sound lasts its clip's length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		Material ownMaterial;
		[NonSerialized] internal bool visible;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material((Shader)null)); }
			set { ownMaterial = value; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class RenderTexture : Texture
	{
		public Texture drawnFrom;
		public Material drawnWith;

		public RenderTexture(int width, int height, int depth)
		{
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { object v; return values.TryGetValue(name, out v) ? (float)v : 0f; }
		public void SetVector(string name, Vector4 value) { values[name] = value; }
		public Vector4 GetVector(string name) { object v; return values.TryGetValue(name, out v) ? (Vector4)v : new Vector4(); }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			dest.drawnFrom = source;
			dest.drawnWith = mat;
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled)
						return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		/// <summary>
		/// A trigger stays set here until it is overwritten, while Unity's Animator resets it when
		/// a transition consumes it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
	}

	public class Animation : Behaviour
	{
		public string played;

		/// <summary>
		/// This always returns true, while Unity's Animation.Play returns false when no clip of
		/// that name exists.
		/// </summary>
		public bool Play(string animation)
		{
			played = animation;
			return true;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	// A source plays until Stop, or, unless it loops, until its clip has played out in real time.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		float playingUntil;

		public bool isPlaying
		{
			get { return playing && (loop || Time.realtimeSinceStartup < playingUntil); }
		}

		public void Play()
		{
			playing = true;
			playingUntil = Time.realtimeSinceStartup + (clip != null ? clip.length : 0f);
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			playingUntil = Math.Max(isPlaying ? playingUntil : 0f, Time.realtimeSinceStartup + clip.length);
			playing = true;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().clip = clip;
			go.audio.Play();
			// The object is removed after a fixed second whatever the clip length, while Unity
			// keeps it for about the clip's length.
			Object.Destroy(go, 1f);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true from here on, while Unity's turns false once a non-looping system
		/// has finished.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
	}
}
