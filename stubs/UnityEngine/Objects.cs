// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and the
// transform hierarchy, with only the members the game scripts call. The frame loop, messages and
// scene loading that make them run are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		public string name;

		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().Name + ")";

		public static Object Instantiate(Object original) => Engine.Clone(original, null, Quaternion.identity);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
		public static void DontDestroyOnLoad(Object target) => Engine.KeepOnLoad(target);
		public static Object FindObjectOfType(Type type) => Engine.FindObjectOfType(type);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, prefab, keep, live;
		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.Register(this);
		}

		/// <summary>The object's own flag, as the old API has it; setting it fires OnEnable/OnDisable.</summary>
		public bool active { get => activeSelf; set => Engine.SetActive(this, value, false); }
		public void SetActiveRecursively(bool state) => Engine.SetActive(this, state, true);
		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !transform.root.gameObject.prefab;

		internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			Attach(c);
			Engine.Added(c);
			return c;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.Find(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public T[] GetComponents<T>() where T : Component => components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray();

		/// <summary>
		/// Compares the strings only, unlike Unity, which also checks that the tag is defined in
		/// its tag list.
		/// </summary>
		public bool CompareTag(string tag) => this.tag == tag;

		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(this, methodName, null, false, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, value, true, options);

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();

		/// <summary>An active object of the loaded scenes, by name or by path from a root ("a/b").</summary>
		public static GameObject Find(string name) => Engine.Find(name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool awoken;
		public Transform transform => gameObject.transform;
		public new string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		/// <summary>Old API: reads and sets the flag of the component's object.</summary>
		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => gameObject.GetComponents<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);

		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public ParticleSystem particleSystem => gameObject.particleSystem;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUIText guiText => gameObject.guiText;

		/// <summary>Engine components hook here when their object first becomes active.</summary>
		internal virtual void EngineAwake() { }
		/// <summary>Engine components copy what a shallow field copy can't when cloned.</summary>
		internal virtual void AfterClone(Func<object, object> remap) { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;
		public bool enabled { get => isEnabled; set => Engine.SetEnabled(this, value); }
		internal void SetEnabledFlag(bool value) => isEnabled = value;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		Quaternion localRot = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Quaternion localRotation { get => localRot; set => localRot = value.Normalized(); }

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			// The local scale is kept as it is, so the world scale follows the new parent's scale;
			// Unity's parent setter also adjusts the scale to keep the world scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform value) { parentTransform = value; value?.children.Add(this); }

		public Transform root => parentTransform is null ? this : parentTransform.root;
		public Vector3 lossyScale => parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTransform is null ? localRot : parentTransform.rotation * localRot;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value, Vector3.up); }

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.Self ? TransformDirection(translation) : translation;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) localRotation = localRot * Quaternion.Euler(eulerAngles);
			else rotation = Quaternion.Euler(eulerAngles) * rotation;
		}
		/// <summary>Old API: the angle is in radians, about a local axis.</summary>
		public void RotateAroundLocal(Vector3 axis, float angle) => localRotation = localRot * Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis);
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, Vector3.up);
		}

		public int childCount => children.Count;
		public int GetChildCount() => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>A child by name, or a descendant by "a/b" path; inactive ones too.</summary>
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => !c.destroyed && c.gameObject.name == part);
				if (t is null) return null;
			}
			return t;
		}
		public Transform FindChild(string name) => Find(name);
		public IEnumerator GetEnumerator() => children.FindAll(c => !c.destroyed).GetEnumerator();
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A scene load under way: progress grows to 0.9 and holds there while activation is not allowed.</summary>
	public class AsyncOperation : YieldInstruction
	{
		internal int level, steps;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress => isDone ? 1f : Math.Min(0.9f, steps / 10f);
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
