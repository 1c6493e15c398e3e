// Stand-in for the Unity engine (not rebuilt): Transform. Position, rotation and scale go through the
// parent chain, so a child follows its parent and a mirrored scale mirrors the children.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
		}

		static float Divide(float value, float by)
		{
			return by == 0f ? 0f : value / by;
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
			parentTransform = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			else if (gameObject.inScene)
				Engine.roots.Add(gameObject);
			SetInScene(newParent == null ? gameObject.inScene : newParent.gameObject.inScene);
			if (!worldPositionStays)
				return;
			position = worldPosition;
			rotation = worldRotation;
			Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
			localScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
		}

		internal void SetInScene(bool value)
		{
			gameObject.inScene = value;
			foreach (Transform child in children)
				child.SetInScene(value);
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			// An index out of range throws the list's ArgumentOutOfRangeException here, where
			// Unity throws a UnityException.
			return children[index];
		}

		public Transform Find(string name)
		{
			if (name.StartsWith("/"))
			{
				GameObject top = Engine.roots.Find(go => go.name == name.Substring(1).Split('/')[0]);
				int slash = name.IndexOf('/', 1);
				return top == null ? null : slash < 0 ? top.transform : top.transform.Find(name.Substring(slash + 1));
			}
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found.children.Find(child => child.gameObject.name == part);
				if (found == null)
					return null;
			}
			return found;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		internal bool IsUnder(Transform other)
		{
			for (Transform t = this; t != null; t = t.parent)
				if (t == other)
					return true;
			return false;
		}
	}
}
