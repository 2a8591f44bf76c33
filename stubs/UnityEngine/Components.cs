// Stand-in for the Unity engine (UnityEngine): the built-in components the scripts use. Physics is
// plain (axis-aligned boxes, ground on box tops, triggers in Engine.cs); animation clips advance with
// scaled time; renderers, particles, cameras and sound are not rebuilt and only keep their state.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		/// <summary>The world-axis box this collider fills.</summary>
		internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(size, transform.lossyScale);
			Vector3 h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
			min = c - h;
			max = c + h;
		}
	}

	/// <summary>
	/// Only None and Below are defined; Unity also has Sides and Above, which this stub's Move
	/// never reports.
	/// </summary>
	public enum CollisionFlags { None = 0, Below = 4 }

	/// <summary>Moves its object; it stands on the top of any solid box below it and falls where there is none.</summary>
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f, stepOffset = 0.3f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.position + center, h = new Vector3(radius, height / 2, radius);
			min = c - h;
			max = c + h;
		}

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			float footFrom = from.y + center.y - height / 2, footTo = to.y + center.y - height / 2;
			float ground = float.NegativeInfinity;
			foreach (Collider c in Engine.Colliders())
			{
				// Only solid BoxColliders under the feet count as ground, so walls never block
				// sideways motion and nothing stops a rise, unlike Unity's controller, which
				// collides with every solid collider and slides along it.
				if (c.isTrigger || !(c is BoxCollider) || c.gameObject == gameObject) continue;
				c.Bounds(out Vector3 min, out Vector3 max);
				if (to.x < min.x || to.x > max.x || to.z < min.z || to.z > max.z) continue;
				if (max.y <= footFrom + stepOffset && max.y > ground) ground = max.y;
			}
			isGrounded = footTo <= ground;
			if (isGrounded) to.y += ground - footTo;
			velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
			transform.position = to;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	/// <summary>
	/// Velocity is only stored: the body is never moved and gravity is never applied, unlike
	/// Unity's physics.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1;
		public AnimationClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimationState
	{
		public string name;
		public float length = 1, speed = 1, weight, time;
		public WrapMode wrapMode;
		internal bool playing;
		public static implicit operator bool(AnimationState s) => !(s is null);
		public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
	}

	/// <summary>Named clips; playing ones advance with scaled time and a clip that does not loop stops at its end.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		WrapMode mode;

		public WrapMode wrapMode { get => mode; set { mode = value; foreach (var s in states) s.wrapMode = value; } }
		public AnimationState this[string name] => states.Find(s => s.name == name);
		public bool isPlaying => states.Exists(s => s.playing);

		public void AddClip(AnimationClip clip, string newName)
		{
			states.Add(new AnimationState { name = newName, length = clip.length, wrapMode = mode });
			if (this.clip == null) this.clip = clip;
		}

		public bool Play() => clip != null && Play(clip.name);
		/// <summary>Stops the other clips; a clip that is already playing goes on without rewinding.</summary>
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null) return false;
			foreach (var o in states) if (o != s) Stop(o);
			s.playing = true;
			s.weight = 1;
			return true;
		}
		/// <summary>
		/// Switches at once with no fade, unlike Unity, which blends over 0.3 s by default.
		/// </summary>
		public void CrossFade(string animation) => Play(animation);
		public void Stop() { foreach (var s in states) Stop(s); }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) Stop(s); }
		static void Stop(AnimationState s) { s.playing = false; s.time = 0; s.weight = 0; }
		public bool IsPlaying(string name) => this[name]?.playing == true;
		public IEnumerator GetEnumerator() => states.GetEnumerator();

		internal override void EngineAwake() { if (playAutomatically) Play(); }
		internal void Advance(float dt)
		{
			foreach (var s in states)
			{
				if (!s.playing) continue;
				s.time += dt * s.speed;
				// A PingPong clip's time keeps growing past its length instead of turning back as
				// it does in Unity.
				if (s.time >= s.length && s.wrapMode != WrapMode.Loop && s.wrapMode != WrapMode.ClampForever && s.wrapMode != WrapMode.PingPong) Stop(s);
			}
		}
		internal override void AfterClone(Func<object, object> remap)
		{
			var copies = new List<AnimationState>();
			foreach (var s in states) copies.Add(new AnimationState { name = s.name, length = s.length, speed = s.speed, wrapMode = s.wrapMode });
			states = copies;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }
	public class Mesh : Object { }

	public class Material : Object
	{
		public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name) { this.name = name; }
		public void SetTexture(string propertyName, Texture texture) => textures[propertyName] = texture;
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material("Default") };
		/// <summary>
		/// Reading material gives the shared materials[0], unlike Unity, which makes a copy for
		/// this renderer on first access.
		/// </summary>
		public Material material { get => materials[0]; set => materials[0] = value; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Skybox : Behaviour { public Material material; }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera of an active object tagged MainCamera.</summary>
		public static Camera mainCamera
		{
			get
			{
				foreach (Camera c in Engine.FindAll<Camera>())
					if (c.enabled && c.CompareTag("MainCamera")) return c;
				return null;
			}
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int emitted;
		public void Emit() => emitted++;
	}

	public class ParticleSystem : Component
	{
		public float startDelay;
		public int played;
		public void Play() => played++;
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	/// <summary>Prints when its sound starts or stops; a clip plays for its length in real time.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1;
		internal bool playing, paused;
		internal float time;
		public bool isPlaying => playing && !paused;

		public void Play()
		{
			time = 0;
			paused = false;
			playing = true;
			Engine.Print("sound start " + name);
		}
		public void Stop()
		{
			if (playing) Engine.Print("sound stop " + name);
			playing = paused = false;
		}
		public void Pause() { if (playing) paused = true; }
		public void UnPause() => paused = false;
		internal void Advance(float dt)
		{
			if (!isPlaying || clip == null) return;
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else Stop();
		}
	}

	public class TextMesh : Component
	{
		string value = "";
		public string text { get => value; set { this.value = value; Engine.Label(this, value); } }
	}

	public class GUIText : Behaviour
	{
		string value = "";
		public string text { get => value; set { this.value = value; Engine.Label(this, value); } }
	}
}
