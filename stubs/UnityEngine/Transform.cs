// Stand-in for the Unity engine (UnityEngine core): Transform tree with positions only (no rotation or scale math).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion rotation { get; set; }

		public Vector3 position
		{
			get => parentT is null ? localPosition : parentT.position + localPosition;
			set => localPosition = parentT is null ? value : value - parentT.position;
		}

		public Transform parent { get => parentT; set => SetParent(value); }

		public void SetParent(Transform parent)
		{
			var world = position;
			parentT?.children.Remove(this);
			parentT = parent;
			parent?.children.Add(this);
			position = world;
			Engine.Activate(go, true);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Transform Find(string name)
		{
			foreach (var c in children)
				if (c.name == name) return c;
			return null;
		}

		public void Translate(Vector3 translation) => position += translation;

		internal override void ResetClone()
		{
			base.ResetClone();
			children = new List<Transform>();
		}
	}

	public sealed class RectTransform : Transform
	{
		internal RectTransform() { }
		public Vector2 sizeDelta { get; set; }
	}
}
