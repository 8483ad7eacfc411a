// Plain stand-in for the Unity engine: the components and assets the game uses (sprites,
// colliders, bodies, animators, sound, camera). No renderer, no real physics, no sound output.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		private readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; }
		public int height { get; }

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		/// <summary>World size; a placeholder for missing art is 1 x 1.</summary>
		internal Vector2 size = Vector2.one;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			return new Sprite { size = new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit) };
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
		public bool enabled = true;

		/// <summary>The sprite's size times the absolute world scale, around the position.</summary>
		public Bounds bounds {
			get {
				var scale = transform.lossyScale;
				var size = sprite == null ? Vector2.zero : sprite.size;
				return new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y)));
			}
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Vector2 offset;

		public override Bounds bounds {
			get {
				var scale = transform.lossyScale;
				var center = transform.position + new Vector3(offset.x * scale.x, offset.y * scale.y);
				return new Bounds(center, new Vector3(size.x * Mathf.Abs(scale.x), size.y * Mathf.Abs(scale.y)));
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePosition = 3,
		FreezeRotation = 4,
		FreezeAll = 7,
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool simulated = true;
		public float mass = 1;
		public RigidbodyConstraints2D constraints;
		[NonSerialized]
		private Vector2 force;

		public void AddForce(Vector2 force) { this.force += force; }

		/// <summary>Forces gathered since the last step first, then the move; no gravity, no collision response.</summary>
		internal void Step()
		{
			velocity += force * Time.deltaTime / mass;
			force = Vector2.zero;
			if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) {
				velocity.x = 0;
			}
			if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) {
				velocity.y = 0;
			}
			transform.position += (Vector3)(velocity * Time.deltaTime);
		}
	}

	public class Collision2D
	{
		public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; }
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	/// <summary>Keeps parameters; its current state's normalized time grows by 1 a second while enabled.</summary>
	public class Animator : Behaviour
	{
		[NonSerialized]
		private Dictionary<string, float> parameters = new Dictionary<string, float>();
		[NonSerialized]
		internal float normalizedTime;

		public void SetTrigger(string name) { parameters[name] = 1; }
		public bool GetBool(string name) { return GetFloat(name) != 0; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out var value) ? value : 0; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { normalizedTime = normalizedTime };
		}
	}

	/// <summary>Keeps what it was told to play; no sound is made.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { isPlaying = true; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}
}
