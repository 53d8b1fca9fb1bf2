// Stand-in for the Unity engine (UnityEngine core): Component, Behaviour, MonoBehaviour, yield instructions and script attributes.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		internal override Object NameOwner => go;
		public Transform transform => go.tr;
		public GameObject gameObject => go;

		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => go.GetComponents<T>();
		public T GetComponentInChildren<T>() where T : Component => InChildren<T>(go);

		public T GetComponentInParent<T>() where T : Component
		{
			for (var t = go.tr; !(t is null); t = t.parentT)
			{
				var c = t.go.activeInHierarchy ? t.go.GetComponent<T>() : null;
				if (!(c is null)) return c;
			}
			return null;
		}

		static T InChildren<T>(GameObject g) where T : Component
		{
			if (!g.activeInHierarchy) return null;
			var c = g.GetComponent<T>();
			for (int i = 0; c is null && i < g.tr.children.Count; i++)
				c = InChildren<T>(g.tr.children[i].go);
			return c;
		}

		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m) Engine.Sync(m);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, running;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public static void print(object message) => Debug.Log(message);

		internal override void ResetClone()
		{
			base.ResetClone();
			awoken = started = running = false;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done, stopped;
		internal Coroutine waiter;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		/// <summary>
		/// Drops the text, unlike Unity, which keeps it in a public tooltip field for the
		/// Inspector.
		/// </summary>
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
