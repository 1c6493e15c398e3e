// Stand-in for the Unity engine (not rebuilt): Object, the base of every engine object. A destroyed
// object compares equal to null, Destroy takes effect at the end of the frame, and Instantiate copies
// a GameObject hierarchy with its components, pointing copied references at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] string objectName;
		[NonSerialized] internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other == null ? this == null : (object)this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects(true))
			{
				if (type.IsInstanceOfType(go))
					found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			}
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				typed.SetValue(found[i], i);
			return (Object[])typed;
		}

		public static Object Instantiate(Object original)
		{
			Transform source = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			return Instantiate(original, source.position, source.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Engine.AwakeTree(copy);
			return original is GameObject ? copy : copies[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeSelf = source.activeSelf;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.gameObject = copy;
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, copies);
				childCopy.transform.SetParent(copy.transform, false);
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		// Unity copies the serialized fields: public ones and the engine's own state.
		static void CopyFields(object from, object to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields marked SerializeField are skipped and public readonly fields
					// are copied here, unlike Unity, which copies the former and not the latter.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || t.Assembly == typeof(Object).Assembly))
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), copies));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			if (value == null || value is string || value.GetType().IsValueType)
				return value;
			Object asObject = value as Object;
			if ((object)asObject != null)
			{
				Object mapped;
				return copies.TryGetValue(asObject, out mapped) ? mapped : value;
			}
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				// A multidimensional array is cloned with its elements left as they are, while
				// Unity does not serialize such arrays and carries none into the copy.
				for (int i = 0; array.Rank == 1 && i < array.Length; i++)
					array.SetValue(CopyValue(array.GetValue(i), copies), i);
				return array;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, copies));
				return list;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false))
			{
				object made = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, made, copies);
				return made;
			}
			// Any other reference, such as a Dictionary, is shared by the original and the copy
			// here, while Unity does not serialize such a field, so the copy keeps what its own
			// constructor set.
			return value;
		}
	}
}
