// Stand-in for the Unity engine: renderers, materials, textures, physics bodies, the camera,
// animations and audio sources. Nothing is drawn or heard; the state is kept for the game and the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	/// <summary>A blank placeholder: only its name tells it apart.</summary>
	public class Texture2D : Texture
	{
		/// <summary>
		/// Unity's Texture2D constructor takes a width and height; this one takes only a name.
		/// </summary>
		public Texture2D(string name) { this.name = name; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Color color { get; set; } = new Color(1, 1, 1, 1);
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

		public void SetTexture(string property, Texture texture) => textures[property] = texture;
		public Texture GetTexture(string property) => textures.TryGetValue(property, out var t) ? t : null;
		public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
		public void SetTextureScale(string property, Vector2 scale) => scales[property] = scale;
		internal Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var v) ? v : new Vector2(0, 0);
		internal Vector2 GetTextureScale(string property) => scales.TryGetValue(property, out var v) ? v : new Vector2(1, 1);

		internal Material Copy()
		{
			var m = new Material { name = name, color = color };
			foreach (var p in textures) m.textures[p.Key] = p.Value;
			foreach (var p in offsets) m.offsets[p.Key] = p.Value;
			foreach (var p in scales) m.scales[p.Key] = p.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		public Material material { get; set; } = new Material();
		internal override void CopyFrom(Component source, Func<object, object> remap) => material = ((Renderer)source).material.Copy();
	}

	/// <summary>
	/// Only VelocityChange exists here; Unity also has Force, Acceleration and Impulse.
	/// </summary>
	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
		internal override void CopyFrom(Component source, Func<object, object> remap) => velocity = ((Rigidbody)source).velocity;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		Vector3? fixedSize;
		public Vector3 center { get; set; }
		/// <summary>The object's scale unless set.</summary>
		public Vector3 size { get => fixedSize ?? transform.lossyScale; set => fixedSize = value; }

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			var b = (BoxCollider)source;
			center = b.center;
			fixedSize = b.fixedSize;
		}

		/// <summary>
		/// Here size is the world extent itself, defaulting to the object's world scale, and the
		/// box stays axis-aligned with rotation ignored. In Unity, size is in local space and the
		/// box turns and scales with its transform.
		/// </summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center, s = size;
			var half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	/// <summary>Orthographic, looking along +z; the 800×480 screen shows 8×4.8 world units around it.</summary>
	public class Camera : Component
	{
		public const float PixelsPerUnit = 100, ScreenWidth = 800, ScreenHeight = 480;

		public static Camera main => World.scene.Where(g => g.activeSelf && g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (screen.x - ScreenWidth / 2) / PixelsPerUnit, p.y + (screen.y - ScreenHeight / 2) / PixelsPerUnit, p.z + screen.z);
		}

		public Ray ScreenPointToRay(Vector3 screen) => new Ray(ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0)), new Vector3(0, 0, 1));

		/// <summary>Host: the screen point that shows a world point.</summary>
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 p = transform.position;
			return new Vector3((world.x - p.x) * PixelsPerUnit + ScreenWidth / 2, (world.y - p.y) * PixelsPerUnit + ScreenHeight / 2, world.z - p.z);
		}
	}

	public class AnimationState
	{
		internal string clip;
		internal float length, time;
		internal bool playing;
		public float speed { get; set; } = 1;
		public static implicit operator bool(AnimationState s) => s != null;
	}

	/// <summary>Named clips with a length; playing one runs its clock in scaled time × speed.</summary>
	public class Animation : Component
	{
		readonly List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string clip] => states.FirstOrDefault(s => s.clip == clip);

		/// <summary>Host: gives the animation a clip of this length in seconds.</summary>
		public void AddClip(string clip, float length) => states.Add(new AnimationState { clip = clip, length = length });

		public bool Play() => states.Count > 0 && Play(states[0].clip);

		public bool Play(string clip)
		{
			var s = this[clip];
			if (s == null) return false;
			foreach (var other in states) other.playing = false;
			s.time = 0;
			s.playing = true;
			return true;
		}

		public void Stop(string clip) { var s = this[clip]; if (s != null) s.playing = false; }
		public bool IsPlaying(string clip) => this[clip]?.playing == true;

		/// <summary>Host: the clip playing now, if any.</summary>
		public string Playing => states.FirstOrDefault(s => s.playing)?.clip;

		internal override void EngineUpdate()
		{
			foreach (var s in states.Where(s => s.playing))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time >= s.length) s.playing = false;
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			foreach (var s in ((Animation)source).states) AddClip(s.clip, s.length);
		}
	}

	public class AudioSource : Component
	{
		public bool playOnAwake { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		/// <summary>
		/// Stays true after Play until Stop is called; in Unity, a non-looping clip's isPlaying
		/// turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		internal override void EngineAwake() { if (playOnAwake) Play(); }

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			var a = (AudioSource)source;
			playOnAwake = a.playOnAwake;
			loop = a.loop;
			mute = a.mute;
		}
	}
}
