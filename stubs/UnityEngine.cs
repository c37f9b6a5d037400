// Stand-in for the Unity engine's scripting core (UnityEngine): no renderer, physics or device, only
// the objects, components, messages, time, input, preferences and scene loads that the scripts call,
// and EngineHost, the calls of the host that runs the frames (register scenes, step, press a key, reset).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Dead => destroyed;
		static bool Alive(Object o) => (object)o != null && !o.Dead;

		// A destroyed object equals null, as in the engine.
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);
		public override bool Equals(object other) => this == other as Object;
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj) => EngineHost.destroying.Add(obj);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !Dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unlike Unity, this sends no OnEnable or OnDisable; activating only gives Awake to
		/// behaviours that have not had it yet.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			if (!EngineHost.building) EngineHost.Wake();
		}

		/// <summary>
		/// RequireComponent is ignored here: Unity also adds the required components, while this
		/// stub adds only T.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (!EngineHost.building) EngineHost.Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
		public bool CompareTag(string tag) => this.tag == tag;
		/// <summary>
		/// Matches the whole name only, whereas Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal override bool Dead => destroyed || gameObject.Dead;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);

		// Skips inactive objects and keeps disabled components.
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found)
		{
			if (!t.gameObject.activeInHierarchy) return;
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (var child in t.children) Collect(child, found);
		}

		// What the host's `show` prints of this component's state, if anything.
		public virtual string Shown => null;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			EngineHost.invokes.Add(new EngineHost.Invoked { owner = this, method = methodName, due = EngineHost.now + time, repeat = repeatRate });

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)EngineHost.Send(this, methodName));
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			EngineHost.Advance(coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double due;
		internal AsyncOperation operation;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position and rotation are stored per object, so moving or turning a parent leaves its
		/// children in place, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 up => rotation * Vector3.up;
		public void Translate(Vector3 translation) => position += rotation * translation;
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) => rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation *= Quaternion.Euler(xAngle, yAngle, zAngle);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			EngineHost.quitRequested = true;
		}
	}

	public static class EngineHost
	{
		internal class Invoked { public MonoBehaviour owner; public string method; public double due; public float repeat; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroying = new List<Object>();
		internal static readonly List<Invoked> invokes = new List<Invoked>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static int? pendingScene;
		internal static AsyncOperation pendingLoad;
		internal static bool building;
		internal static double now;
		static int frame;
		const double Epsilon = 1e-6;

		public static bool quitRequested;
		public static IReadOnlyList<GameObject> Objects => objects;

		public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;
		public static void PressKey(KeyCode key) => Input.down.Add(key);

		public static void Reset()
		{
			foreach (var o in objects) o.destroyed = true;
			objects.Clear(); destroying.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear();
			Input.down.Clear(); Input.up.Clear();
			pendingScene = null; pendingLoad = null; now = 0; quitRequested = false;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			StartApp.StartAppWrapper.loaded = StartApp.StartAppWrapper.showing = false;
		}

		// One frame: Start where due, Update, OnAnimatorMove, invokes, coroutines, then the end of the
		// frame (destroys, scene load).
		public static void Step(float seconds)
		{
			// Unlike Unity, FixedUpdate, LateUpdate, OnEnable, OnDisable, OnDestroy and physics
			// messages are never sent.
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			var behaviours = Behaviours();
			foreach (var b in behaviours)
				if (Running(b) && !b.started)
				{
					b.started = true;
					if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
				}
			foreach (var b in behaviours) if (Running(b)) Send(b, "Update");
			foreach (var b in behaviours)
				if (Running(b) && b.GetComponent<Animator>() is Animator animator && animator.enabled) Send(b, "OnAnimatorMove");
			foreach (var call in invokes.ToList())
			{
				if (!call.owner) invokes.Remove(call);
				else if (now >= call.due - Epsilon)
				{
					if (call.repeat > 0) call.due += call.repeat; else invokes.Remove(call);
					Send(call.owner, call.method);
				}
			}
			foreach (var c in coroutines.ToList())
			{
				// A coroutine stops here only when its behaviour or object is destroyed; Unity
				// also stops it when the object is deactivated.
				if (!c.owner) coroutines.Remove(c);
				else if (c.frame != frame && now >= c.due - Epsilon && (c.operation == null || c.operation.isDone)) Advance(c);
			}
			Input.up = Input.down;
			Input.down = new HashSet<KeyCode>();
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (var o in destroying.ToList()) Kill(o);
			destroying.Clear();
			if (pendingScene is int index)
			{
				pendingScene = null;
				foreach (var o in objects.ToList()) if (!Kept(o)) Kill(o);
				building = true;
				scenes[index]();
				building = false;
				Console.WriteLine("Scene " + index + " loaded");
				Wake();
				if (pendingLoad != null) pendingLoad.isDone = true;
				pendingLoad = null;
			}
		}

		static bool Kept(GameObject o) => o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (!(o is GameObject g)) return;
			objects.Remove(g);
			foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
			g.transform.parent = null;
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		static bool Running(MonoBehaviour b) => b && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

		// Awake, once, for every behaviour of an active object, in creation order.
		internal static void Wake()
		{
			foreach (var b in Behaviours())
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
		}

		internal static void Advance(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			}
			catch (Exception e) { Console.WriteLine(e); coroutines.Remove(c); return; }
			// A yielded Coroutine or nested IEnumerator is not waited on and counts as a one-frame
			// yield, whereas Unity waits for it to finish.
			c.due = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
			c.operation = c.routine.Current as AsyncOperation;
			if (!coroutines.Contains(c)) coroutines.Add(c);
		}

		// A message by name, found on private methods too; an exception is printed, as the engine logs it.
		internal static object Send(MonoBehaviour target, string method)
		{
			for (var type = target.GetType(); type != null; type = type.BaseType)
			{
				var m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try { return m.Invoke(target, null); }
				catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); return null; }
			}
			return null;
		}
	}
}
