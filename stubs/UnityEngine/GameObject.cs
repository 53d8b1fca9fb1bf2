// Stand-in for the Unity engine (UnityEngine core): GameObject holding components and an active flag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool template;
		bool active = true;

		public GameObject(string name) : this(name, Type.EmptyTypes) { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
			foreach (var t in components)
				if (t != typeof(RectTransform))
					AddComponent(t);
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		/// <summary>
		/// Accepts any string, unlike Unity, which throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (tr.parentT is null || tr.parentT.go.activeInHierarchy);

		internal bool IsTemplate
		{
			get
			{
				var t = tr;
				while (!(t.parentT is null)) t = t.parentT;
				return t.go.template;
			}
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			Engine.Activate(this, true);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour m) Engine.Sync(m);
			return c;
		}

		void Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			Engine.components.Add(c);
			if (c is Transform t) tr = t;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components)
				if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		internal override void ResetClone()
		{
			base.ResetClone();
			template = false;
			components = new List<Component>();
		}
	}
}
