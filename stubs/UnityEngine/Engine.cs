// Stand-in for the Unity engine (not rebuilt): the player loop. It holds the scene, loads the scenes
// the host registers in build order, and steps frames of 1/60 s: Awake, Start, FixedUpdate with the
// physics step, Update, coroutines, invokes, LateUpdate, rendering, destroys, then a pending load.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;

		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool loading;
		static int pendingLevel = -1;
		static AsyncOperation pendingLoad;
		static float fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float at;
			public float repeatRate;
		}

		// Host: adds a scene to the build order; build makes its objects.
		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// Host: takes an object out of the scene, as a prefab that is only instantiated.
		public static GameObject Asset(GameObject go)
		{
			roots.Remove(go);
			go.transform.SetInScene(false);
			return go;
		}

		// Tests: clears the scene, the build order, time and input.
		public static void Reset()
		{
			foreach (GameObject go in roots.ToArray())
				DestroyNow(go);
			scenes.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
			Physics2D.contacts.Clear();
			pendingLevel = -1;
			fixedTime = 0f;
			Time.time = 0f;
			Time.realtimeSinceStartup = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			Screen.sleepTimeout = -2;
			Input.Reset();
			Random.seed = 0;
		}

		// Host and tests: runs frames for this many seconds of real time.
		public static void Wait(float seconds)
		{
			for (float t = 0f; t < seconds - 0.0001f; t += frameTime)
				Step();
		}

		public static void Step()
		{
			Time.frameCount++;
			Time.realtimeSinceStartup += frameTime;
			// Every frame here lasts exactly 1/60 s of real time, so deltaTime is fixed, unlike
			// Unity, which measures the real frame length.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			RunStarts();
			float frameDelta = Time.deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 0.00001f)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
				Physics2D.Step();
			}
			Time.deltaTime = frameDelta;
			RunStarts();
			CallAll("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && Ready(co))
					Advance(co);
			coroutines.RemoveAll(co => co.done);
			foreach (Invocation call in invokes.ToArray())
			{
				if (call.owner == null || Time.time < call.at)
					continue;
				Call(call.owner, call.methodName, new object[0]);
				call.at += call.repeatRate;
			}
			invokes.RemoveAll(call => call.owner == null);
			CallAll("LateUpdate");
			Render();
			RunDestroys();
			if (pendingLevel >= 0)
				Swap();
		}

		internal static AsyncOperation Load(int index)
		{
			pendingLevel = index;
			pendingLoad = new AsyncOperation();
			return pendingLoad;
		}

		static void Swap()
		{
			int index = pendingLevel;
			AsyncOperation load = pendingLoad;
			pendingLevel = -1;
			foreach (GameObject go in roots.ToArray())
				if (!go.keepOnLoad)
					DestroyNow(go);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			loading = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in roots.ToArray())
				AwakeTree(go);
			load.isDone = true;
			RunDestroys();
		}

		// Every object of the scene, parents before children; activeOnly skips inactive branches.
		internal static List<GameObject> SceneObjects(bool activeOnly)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in roots.ToArray())
				Collect(go.transform, activeOnly, found);
			return found;
		}

		static void Collect(Transform t, bool activeOnly, List<GameObject> found)
		{
			if (activeOnly && !t.gameObject.activeSelf)
				return;
			found.Add(t.gameObject);
			foreach (Transform child in t.children)
				Collect(child, activeOnly, found);
		}

		internal static void AwakeTree(GameObject top)
		{
			if (loading || !top.activeInHierarchy)
				return;
			foreach (GameObject go in SceneObjectsUnder(top))
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !((MonoBehaviour)c).awoken && go.activeInHierarchy)
						Awake((MonoBehaviour)c);
		}

		static List<GameObject> SceneObjectsUnder(GameObject top)
		{
			List<GameObject> found = new List<GameObject>();
			Collect(top.transform, true, found);
			return found;
		}

		internal static void Awake(MonoBehaviour behaviour)
		{
			behaviour.awoken = true;
			Call(behaviour, "Awake", new object[0]);
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.awoken || behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy)
					continue;
				behaviour.started = true;
				Call(behaviour, "Start", new object[0]);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects(true))
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						found.Add((MonoBehaviour)c);
			return found;
		}

		static void CallAll(string methodName)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, methodName, new object[0]);
		}

		static void Render()
		{
			foreach (GameObject go in SceneObjects(false))
			{
				Renderer renderer = go.GetComponent<Renderer>();
				// Visibility here follows only activeInHierarchy and ignores renderer.enabled and
				// cameras, whereas Unity sends OnBecameVisible and OnBecameInvisible by whether
				// any camera sees the renderer.
				if (renderer != null && renderer.visible != go.activeInHierarchy)
				{
					renderer.visible = go.activeInHierarchy;
					go.SendMessage(renderer.visible ? "OnBecameVisible" : "OnBecameInvisible", SendMessageOptions.DontRequireReceiver);
				}
				Camera camera = go.GetComponent<Camera>();
				if (camera != null && camera.enabled && go.activeInHierarchy)
				{
					// The first image effect gets a blank texture as its source, not the rendered
					// frame Unity would pass; each effect's destination becomes the next one's
					// source.
					RenderTexture source = new RenderTexture(0, 0, 0);
					foreach (Component c in go.components.ToArray())
					{
						if (!(c is MonoBehaviour) || !((MonoBehaviour)c).enabled || Method(c.GetType(), "OnRenderImage", 2) == null)
							continue;
						RenderTexture destination = camera.targetTexture ?? new RenderTexture(0, 0, 0);
						Call(c, "OnRenderImage", new object[] { source, destination });
						source = destination;
					}
				}
			}
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> entry in destroys.ToArray())
			{
				if (entry.Value > Time.time)
					continue;
				destroys.Remove(entry);
				if (entry.Key is GameObject)
					DestroyNow((GameObject)entry.Key);
				else if (entry.Key != null)
				{
					Component c = (Component)entry.Key;
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
			}
		}

		/// <summary>
		/// Objects destroyed here, by Destroy or by a level swap, get no OnDestroy message, unlike
		/// in Unity.
		/// </summary>
		static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			go.transform.SetParent(null, false);
			roots.Remove(go);
			MarkDestroyed(go.transform);
		}

		static void MarkDestroyed(Transform t)
		{
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components)
				c.destroyed = true;
			foreach (Transform child in t.children)
				MarkDestroyed(child);
		}

		internal static void StopCoroutinesUnder(Transform top)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner != null && co.owner.transform.IsUnder(top))
					co.done = true;
		}

		static bool Ready(Coroutine co)
		{
			if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
			{
				co.done = true;
				return false;
			}
			if (co.waitFor is WaitForSeconds)
				return Time.time >= co.resumeAt;
			if (co.waitFor is AsyncOperation)
				return ((AsyncOperation)co.waitFor).isDone;
			// Any other yielded value, a nested Coroutine included, resumes on the next frame,
			// whereas Unity waits for a nested coroutine to finish.
			return Time.frameCount > co.waitFrame;
		}

		internal static void Advance(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.waitFor = co.routine.Current;
			co.waitFrame = Time.frameCount;
			if (co.waitFor is WaitForSeconds)
				co.resumeAt = Time.time + ((WaitForSeconds)co.waitFor).seconds;
		}

		internal static MethodInfo Method(Type type, string name, int parameterCount)
		{
			string key = type.FullName + "." + name + "/" + parameterCount;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameterCount)
						found = m;
			methods[key] = found;
			return found;
		}

		// Calls a method by name, private ones too, as the engine's messages do; false when there is none.
		internal static bool Call(object target, string name, object[] args)
		{
			MethodInfo m = Method(target.GetType(), name, args.Length);
			if (m == null && args.Length > 0)
			{
				m = Method(target.GetType(), name, 0);
				args = new object[0];
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}
	}
}
