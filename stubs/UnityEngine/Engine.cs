// Stand-in for the Unity engine's player loop, which the host example drives: the frame order
// (Start, FixedUpdate, triggers, Update, coroutines, animation, LateUpdate, OnGUI, end of frame),
// lifecycle and SendMessage calls by name through reflection, coroutines, cloning, destruction,
// active flags through the hierarchy, trigger checks and scene loading. Unity itself is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60;
		/// <summary>Where every printed line goes: the console, or a test's list.</summary>
		public static Action<string> Output = Console.WriteLine;
		public static string DataPath = Path.Combine(AppContext.BaseDirectory, "Data");
		/// <summary>Scene builders by build index; the host fills it.</summary>
		public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
		public static bool QuitRequested;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Collider> colliders = new List<Collider>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<Component, LabelState> labels = new Dictionary<Component, LabelState>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static bool loading;
		static int building, pendingLevel = -1;
		static float fixedTime;

		class LabelState { public string printed, pending; public float time = -1; }

		/// <summary>Clears every object, static engine state and input, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); colliders.Clear(); coroutines.Clear(); doomed.Clear(); loads.Clear(); touching.Clear(); labels.Clear();
			QuitRequested = false; pendingLevel = -1; fixedTime = 0;
			Time.timeScale = 1; Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0; Time.frameCount = 0;
			Input.frameTouches = new Touch[0]; Input.keysDown.Clear(); Input.axes.Clear(); Input.acceleration = Vector3.zero;
			PlayerPrefs.Reload();
		}

		public static void Print(string line) => Output(line);

		// ---------------------------------------------------------------- objects
		internal static void Register(GameObject go) { go.prefab = prefabNext; objects.Add(go); }
		static bool prefabNext;
		/// <summary>A new object that is not part of the scene: a prefab the scripts clone.</summary>
		public static GameObject Prefab(string name)
		{
			prefabNext = true;
			try { return new GameObject(name); } finally { prefabNext = false; }
		}

		/// <summary>AddComponent with its inspector values set before Awake, as a scene's components have them.</summary>
		public static Component Add(GameObject go, Type type, Action<Component> set)
		{
			building++;
			Component c;
			try { c = go.AddComponent(type); set(c); }
			finally { building--; }
			Awaken(c);
			return c;
		}

		internal static void Added(Component c)
		{
			if (c is Collider col) colliders.Add(col);
			Awaken(c);
		}

		static void Awaken(Component c)
		{
			GameObject go = c.gameObject;
			if (loading || building > 0 || !go.inScene || !go.activeInHierarchy) return;
			if (go.live) Wake(c);
			else Refresh(go);
		}

		internal static IEnumerable<GameObject> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.live && !go.destroyed) yield return go;
		}

		static bool InScene(GameObject go) => !go.destroyed && go.inScene && go.activeInHierarchy;

		public static IEnumerable<T> FindAll<T>() where T : Component
		{
			foreach (GameObject go in objects.ToArray())
				if (InScene(go))
					foreach (Component c in go.components.ToArray())
						if (c is T t && !c.destroyed) yield return t;
		}

		internal static Object FindObjectOfType(Type type)
		{
			foreach (Component c in FindAll<Component>())
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in objects.ToArray())
			{
				if (!InScene(go)) continue;
				if (parts.Length == 1 && go.name == name) return go;
				if (parts.Length == 2 && go.transform.parent is null && go.name == parts[0])
				{
					Transform t = go.transform.Find(parts[1]);
					if (t && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (Collider c in colliders.ToArray())
				if (!c.destroyed && c.enabled && c.gameObject.live) yield return c;
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go) go.keep = true;
		}

		// ---------------------------------------------------------------- active and enabled
		internal static void SetActive(GameObject go, bool value, bool recursive)
		{
			if (recursive) foreach (GameObject o in Subtree(go)) o.activeSelf = value;
			else go.activeSelf = value;
			if (!loading && building == 0 && go.inScene) Refresh(go);
		}

		static List<GameObject> Subtree(GameObject go)
		{
			var list = new List<GameObject> { go };
			foreach (Transform t in go.transform.children.ToArray()) list.AddRange(Subtree(t.gameObject));
			return list;
		}

		/// <summary>Brings each object of the subtree in line with its flags: Awake, OnEnable or OnDisable.</summary>
		static void Refresh(GameObject root)
		{
			foreach (GameObject go in Subtree(root))
			{
				bool now = go.activeInHierarchy;
				if (now == go.live) continue;
				go.live = now;
				if (now) foreach (Component c in go.components.ToArray()) Wake(c);
				else Sleep(go);
			}
		}

		static void Wake(Component c)
		{
			if (c.destroyed || !c.gameObject.live) return;
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour mb) Call(mb, "Awake");
				else c.EngineAwake();
			}
			if (c is MonoBehaviour b && b.enabled && b.gameObject.live) Call(b, "OnEnable");
		}

		static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && b.enabled && b.awoken) Call(b, "OnDisable");
			foreach (Coroutine r in coroutines)
				if (r.owner.gameObject == go) r.done = true;
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.enabled == value) return;
			b.SetEnabledFlag(value);
			if (b is MonoBehaviour mb && mb.awoken && mb.gameObject.live) Call(mb, value ? "OnEnable" : "OnDisable");
		}

		// ---------------------------------------------------------------- destruction
		internal static void Destroy(Object obj) { if (obj) doomed.Add(obj); }

		static void DestroyNow(GameObject go)
		{
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject o in Subtree(go))
			{
				// Destroyed objects get OnDisable but never OnDestroy, which Unity also calls.
				if (o.live) Sleep(o);
				o.live = false;
				o.destroyed = true;
				foreach (Component c in o.components) c.destroyed = true;
			}
		}

		// ---------------------------------------------------------------- calls by name
		static MethodInfo[] Methods(Type type, string name)
		{
			var key = (type, name);
			if (methods.TryGetValue(key, out MethodInfo[] found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(o => o.GetParameters().Length == m.GetParameters().Length))
						list.Add(m);
			return methods[key] = list.ToArray();
		}

		/// <summary>Calls a method by name with no argument, or with the one given where it takes one.</summary>
		static bool Call(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo[] found = Methods(b.GetType(), name);
			if (found.Length == 0) return false;
			MethodInfo m = Array.Find(found, x => x.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type p = m.GetParameters()[0].ParameterType;
				if (arg != null && !p.IsInstanceOfType(arg))
				{
					if (!(arg is IConvertible) || !typeof(IConvertible).IsAssignableFrom(p)) return false;
					arg = Convert.ChangeType(arg, p);
				}
				args = new[] { arg ?? (p.IsValueType ? Activator.CreateInstance(p) : null) };
			}
			try
			{
				if (m.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Print("error: " + e.InnerException);
			}
			return true;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!InScene(go)) return;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !c.destroyed) received |= Call(b, name, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver) Print("error: SendMessage " + name + " has no receiver!");
		}

		static void Each(string name, bool requireStart = true, object arg = null, bool hasArg = false)
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && !b.destroyed && go.live && (b.started || !requireStart))
						Call(b, name, arg, hasArg);
		}

		/// <summary>OnApplicationPause(bool) on every running script, as when the app leaves or returns.</summary>
		public static void ApplicationPause(bool paused) => Each("OnApplicationPause", false, paused, true);

		// ---------------------------------------------------------------- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Coroutine { routine = routine, owner = owner };
			Resume(r);
			if (!r.done) coroutines.Add(r);
			return r;
		}

		static void Resume(Coroutine r)
		{
			try
			{
				if (!r.routine.MoveNext()) { r.done = true; return; }
			}
			catch (Exception e)
			{
				Print("error: " + e);
				r.done = true;
				return;
			}
			r.wait = r.routine.Current;
			r.frame = Time.frameCount;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine r in coroutines.ToArray())
			{
				if (r.done || r.frame == Time.frameCount) continue;
				if (r.owner.destroyed || !r.owner.gameObject.live) { r.done = true; continue; }
				bool ready = r.wait is WaitForSeconds ? Time.time >= r.until
					: r.wait is AsyncOperation op ? op.isDone
					: !(r.wait is Coroutine inner) || inner.done;
				if (ready) Resume(r);
			}
			coroutines.RemoveAll(r => r.done);
		}

		// ---------------------------------------------------------------- cloning
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				foreach (var pair in map)
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building--; }
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			if (!loading) Refresh(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name) { tag = source.tag };
			go.activeSelf = source.activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			go.transform.SetParentLocal(parent);
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				var d = (Component)Activator.CreateInstance(c.GetType());
				go.Attach(d);
				Added(d);
				map[c] = d;
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Engine components copy all their state; scripts copy their serialized fields.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			object Remap(object v)
			{
				if (v is Object o && map.TryGetValue(o, out Object m)) return m;
				if (v is Array a)
				{
					var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i)), i);
					return copy;
				}
				return v;
			}
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(Behaviour)) { ((Behaviour)to).SetEnabledFlag(((Behaviour)from).enabled); continue; }
				bool script = typeof(MonoBehaviour).IsAssignableFrom(t);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!script || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(to, Remap(f.GetValue(from)));
			}
			to.AfterClone(Remap);
		}

		// ---------------------------------------------------------------- labels
		/// <summary>Prints a label's new text; a label that changes every frame prints at most twice a second.</summary>
		internal static void Label(Component c, string text)
		{
			if (!labels.TryGetValue(c, out LabelState s)) labels[c] = s = new LabelState();
			if (text == s.printed) { s.pending = null; return; }
			if (s.time < 0 || Time.realtimeSinceStartup - s.time >= 0.5f) PrintLabel(c, s, text);
			else s.pending = text;
		}

		static void PrintLabel(Component c, LabelState s, string text)
		{
			Print("label " + c.name + ": " + text);
			s.printed = text;
			s.pending = null;
			s.time = Time.realtimeSinceStartup;
		}

		/// <summary>Prints the labels whose last change is still waiting.</summary>
		public static void Flush(bool all = true)
		{
			foreach (var pair in new List<KeyValuePair<Component, LabelState>>(labels))
				if (pair.Value.pending != null && (all || Time.realtimeSinceStartup - pair.Value.time >= 0.5f))
					PrintLabel(pair.Key, pair.Value, pair.Value.pending);
		}

		// ---------------------------------------------------------------- scenes
		public static int SceneIndex(string name) => Scenes.FindIndex(s => s.Key == name);
		internal static void RequestLoad(int index) { if (index >= 0) pendingLevel = index; }
		internal static AsyncOperation LoadAsync(int index)
		{
			var op = new AsyncOperation { level = index };
			loads.Add(op);
			return op;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent is null && !go.keep) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			loads.Clear();
			int before = objects.Count;
			loading = true;
			try { Scenes[index].Value(); }
			finally { loading = false; }
			Print("scene " + Scenes[index].Key + " loaded");
			foreach (GameObject go in objects.GetRange(before, objects.Count - before))
				if (go.transform.parent is null && go.inScene) Refresh(go);
			Each("OnLevelWasLoaded", false, index, true);
		}

		// ---------------------------------------------------------------- physics
		static void Triggers()
		{
			var now = new HashSet<long>();
			var enter = new List<KeyValuePair<Collider, Collider>>();
			var all = new List<Collider>(Colliders());
			foreach (Collider a in all)
			{
				if (!a.GetComponent<CharacterController>() && !a.GetComponent<Rigidbody>()) continue;
				a.Bounds(out Vector3 amin, out Vector3 amax);
				foreach (Collider b in all)
				{
					if (b == a || b.gameObject == a.gameObject || !(a.isTrigger || b.isTrigger)) continue;
					b.Bounds(out Vector3 bmin, out Vector3 bmax);
					if (amax.x < bmin.x || bmax.x < amin.x || amax.y < bmin.y || bmax.y < amin.y || amax.z < bmin.z || bmax.z < amin.z) continue;
					long key = Math.Min(a.id, b.id) * 1000000007L + Math.Max(a.id, b.id);
					// Only OnTriggerEnter is sent, and only for a pair that was not touching last
					// frame; Unity also sends OnTriggerStay while an overlap lasts and
					// OnTriggerExit when it ends, which this stub never does.
					if (now.Add(key) && !touching.Contains(key)) enter.Add(new KeyValuePair<Collider, Collider>(a, b));
				}
			}
			touching = now;
			foreach (var pair in enter)
			{
				Touch(pair.Key.gameObject, pair.Value);
				Touch(pair.Value.gameObject, pair.Key);
			}
		}

		static void Touch(GameObject go, Collider other)
		{
			if (!go.live) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Call(b, "OnTriggerEnter", other, true);
		}

		// ---------------------------------------------------------------- the frame
		public static void Step()
		{
			Time.frameCount++;
			// Real time moves exactly one sixtieth of a second per frame, unlike Unity, which
			// reads the device clock.
			Time.realtimeSinceStartup += FrameTime;
			float delta = FrameTime * Time.timeScale;
			Time.deltaTime = delta;
			Time.time += delta;

			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour b && b.enabled && b.awoken && !b.started && !b.destroyed && go.live)
					{
						b.started = true;
						Call(b, "Start");
					}

			fixedTime += delta;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = delta;
			// Triggers are checked once per frame, after all fixed steps, unlike Unity, which
			// sends trigger messages within each physics step.
			Triggers();
			Each("Update");
			RunCoroutines();
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
				{
					if (c is Animation a && a.enabled) a.Advance(delta);
					if (c is AudioSource s) s.Advance(FrameTime);
				}
			Each("LateUpdate");
			GUI.drawn.Clear();
			// OnGUI runs once per frame, unlike Unity, which calls it for a layout event and a
			// repaint event each frame and again for each input event.
			Each("OnGUI");
			EndOfFrame();
		}

		static void EndOfFrame()
		{
			foreach (Object o in doomed.ToArray())
			{
				if (o.destroyed) continue;
				if (o is GameObject go) DestroyNow(go);
				else if (o is Component c)
				{
					if (c is MonoBehaviour b && b.enabled && b.awoken && c.gameObject.live) Call(b, "OnDisable");
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			doomed.Clear();
			objects.RemoveAll(o => o.destroyed);
			colliders.RemoveAll(c => c.destroyed);
			foreach (AsyncOperation op in loads.ToArray())
			{
				// An async load finishes after a fixed ten frames whatever the scene, unlike
				// Unity, where it takes as long as the loading does.
				if (op.steps < 9) op.steps++;
				else if (op.allowSceneActivation && pendingLevel < 0) { pendingLevel = op.level; op.isDone = true; }
			}
			Input.keysDown.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
			Flush(false);
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) Step();
		}

		/// <summary>Host input for the next frame.</summary>
		public static void SetTouches(params Touch[] touches) => Input.frameTouches = touches;
		public static void PressKey(KeyCode key) => Input.keysDown.Add(key);
		public static void SetAxis(string name, float value) => Input.axes[name] = value;
		public static void SetGyro(Vector3 rotationRate) { Input.isGyroAvailable = true; Input.gyro.rotationRate = rotationRate; }
	}
}
