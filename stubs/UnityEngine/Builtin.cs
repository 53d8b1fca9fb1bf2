// Stand-in for the Unity engine (UnityEngine core): built-in components and assets that only hold values (nothing is drawn or played).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (var c in Engine.components)
					if (c is Camera cam && cam.enabled && c.go.tag == "MainCamera" && Engine.IsLive(c.go)) return cam;
				return null;
			}
		}

		public float orthographicSize { get; set; } = 5;
		public bool isOrthoGraphic { get; set; } = true;
		public float fieldOfView { get; set; } = 60;

		/// <summary>
		/// Assumes an orthographic camera whatever isOrthoGraphic says and returns z = 0; Unity
		/// takes position.z as the distance from the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			float k = orthographicSize / (Screen.height / 2f);
			return new Vector3(c.x + (position.x - Screen.width / 2f) * k, c.y + (position.y - Screen.height / 2f) * k, 0);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var c = transform.position;
			float k = (Screen.height / 2f) / orthographicSize;
			return new Vector3(Screen.width / 2f + (position.x - c.x) * k, Screen.height / 2f + (position.y - c.y) * k, 0);
		}
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Unity clears isPlaying when the clip ends; here only Stop does.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public sealed class Animator : Behaviour
	{
		internal List<string> triggers = new List<string>();
		public void SetTrigger(string name) => triggers.Add(name);
	}

	public sealed class Animation : Behaviour
	{
		internal int plays;
		public bool Play() { plays++; return true; }
	}

	public class Collider2D : Behaviour
	{
		internal virtual float Radius => 0;
	}

	public sealed class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
		internal override float Radius => radius;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
	}

	public class Renderer : Component
	{
		public string sortingLayerName { get; set; } = "Default";
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Material : Object { }

	public sealed class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite();
	}

	public class ScriptableObject : Object { }

	public sealed class ParticleSystem : Component
	{
		/// <summary>
		/// Always 0, and GetParticles fills nothing; Unity reports the live particles.
		/// </summary>
		public int particleCount => 0;
		public int GetParticles(Particle[] particles) => 0;
		public void SetParticles(Particle[] particles, int size) { }

		public struct Particle
		{
			public float lifetime { get; set; }
			public float startLifetime { get; set; }
			public Vector3 velocity { get; set; }
		}
	}
}
