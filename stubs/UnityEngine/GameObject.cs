// Stand-in for the Unity engine (not rebuilt): GameObject, with its components, activation, messages
// and the scene lookups (Find sees active objects only).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();
		internal bool inScene = true;
		internal bool keepOnLoad;
		bool active = true;
		Transform ownTransform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			this.components.Add(ownTransform);
			Engine.roots.Add(this);
			foreach (Type type in components)
				AddComponent(type);
		}

		public Transform transform { get { return ownTransform; } }

		public bool activeSelf
		{
			get { return active; }
			internal set { active = value; }
		}

		public bool activeInHierarchy
		{
			get { return active && inScene && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation here only awakes the tree or stops its coroutines, while Unity also sends
		/// OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.AwakeTree(this);
			else
				Engine.StopCoroutinesUnder(transform);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			// Only Awake is called here, while Unity also sends OnEnable right after it.
			if (c is MonoBehaviour && activeInHierarchy && !Engine.loading)
				Engine.Awake((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children)
				Collect(child, found);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && Engine.Call(c, methodName, value == null ? new object[0] : new object[] { value }))
					received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public static GameObject Find(string name)
		{
			string[] path = name.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in Engine.SceneObjects(true))
			{
				if (go.name != path[0] || (name.StartsWith("/") && go.transform.parent != null))
					continue;
				Transform found = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
				if (found != null && found.gameObject.activeInHierarchy)
					return found.gameObject;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// An undefined tag gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects(true))
				if (go.tag == tag)
					found.Add(go);
			return found.ToArray();
		}
	}
}
