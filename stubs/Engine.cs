// Stand-in for the Unity player around the scripts (the host side of ../shared/STANDIN.md): the
// scene, the build settings, the frame loop with its script messages, invokes and coroutines, the
// physics engine's contact reports and the input. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using ChartboostSDK;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<string> opened = new List<string>();
		internal static readonly List<string> screenshots = new List<string>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string pendingScene;
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Pending> routines = new List<Pending>();
		static int frame;

		class Pending
		{
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public double due;
			public float rate;
			public int frame;
		}

		/// <summary>The URLs passed to Application.OpenURL, in order.</summary>
		public static IReadOnlyList<string> Opened => opened;

		public static bool QuitRequested { get; internal set; }

		public static void Reset()
		{
			objects.ToList().ForEach(Remove);
			scenes.Clear();
			invokes.Clear();
			routines.Clear();
			keysPressed.Clear();
			keysDown.Clear();
			axes.Clear();
			opened.Clear();
			screenshots.ForEach(System.IO.File.Delete);
			screenshots.Clear();
			pendingScene = null;
			QuitRequested = false;
			Application.loadedLevelName = "";
			Time.now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			frame = 0;
			Advertisement.Reset();
			GoogleMobileAdsDemoScript.Shown = 0;
			Chartboost.Shown = 0;
		}

		/// <summary>The build settings, in order: build creates the scene's objects and wires their fields.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 60); i++)
				Frame();
		}

		public static void Frame(float seconds = 1f / 60)
		{
			frame++;
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;

			var scripts = Scripts();
			foreach (var s in scripts.Where(s => !Live(s)))
				s.live = false;
			var arriving = scripts.Where(s => s.gameObject.activeInHierarchy && (!s.awoken || s.enabled && (!s.live || !s.started))).ToList();
			foreach (var s in arriving.Where(s => !s.awoken))
			{
				s.awoken = true;
				Call(s, "Awake");
			}
			foreach (var s in arriving.Where(s => Live(s) && !s.live))
			{
				s.live = true;
				Call(s, "OnEnable");
			}
			foreach (var s in arriving.Where(s => Live(s) && !s.started))
			{
				s.started = true;
				Call(s, "Start");
			}

			if (Time.deltaTime > 0)
			{
				// FixedUpdate runs exactly once in each frame whose deltaTime is above zero. Unity
				// instead runs it on a fixed timestep, zero or more times per frame.
				foreach (var s in Scripts().Where(s => s.started && Live(s)))
					Call(s, "FixedUpdate");
				// Only velocity moves a body here: useGravity is ignored and nothing collides.
				// Unity would also pull a body that uses gravity downward.
				foreach (var body in objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null && !b.isKinematic).ToList())
					body.transform.position += body.velocity * Time.deltaTime;
			}
			foreach (var s in Scripts().Where(s => s.started))
				if (Live(s))
					Call(s, "Update");
			foreach (var r in routines.Where(Due).ToList())
				Step(r);
			foreach (var i in invokes.Where(Due).OrderBy(i => i.due).ToList())
			{
				if (i.rate < 0)
					invokes.Remove(i);
				else
					i.due += i.rate;
				if (i.script)
					Call(i.script, i.method);
			}

			if (pendingScene != null)
				LoadScene();
		}

		static void LoadScene()
		{
			string name = pendingScene;
			pendingScene = null;
			objects.ToList().ForEach(Remove);
			Application.loadedLevelName = name;
			// A name with no registered build still empties the scene and sets loadedLevelName.
			// Unity instead reports an error and leaves the current scene loaded.
			scenes.FirstOrDefault(s => s.name == name).build?.Invoke();
		}

		static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		static bool Live(MonoBehaviour s) => s && s.enabled && s.gameObject.activeInHierarchy;

		static bool Due(Pending p) => frame >= p.frame && Time.now >= p.due;

		/// <summary>The physics engine's trigger enter: each side's scripts get the other's Collider.</summary>
		public static void Touch(GameObject a, GameObject b) => Contact(a, b, "OnTriggerEnter", o => o.GetComponent<Collider>());

		public static void Leave(GameObject a, GameObject b) => Contact(a, b, "OnTriggerExit", o => o.GetComponent<Collider>());

		public static void Collide(GameObject a, GameObject b) => Contact(a, b, "OnCollisionEnter", o => new Collision(o));

		static void Contact(GameObject a, GameObject b, string message, Func<GameObject, object> argument)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
				foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
					if (Touchable(a) && Touchable(b))
						Call(script, message, argument(other));
		}

		static bool Touchable(GameObject o) => o && o.activeInHierarchy && o.components.OfType<Collider>().Any(c => c.enabled);

		/// <summary>Input.GetKeyDown(key) is true during the next frame only.</summary>
		public static void Press(KeyCode key) => keysPressed.Add(key);

		public static void SetAxis(string name, float value) => axes[name] = value;

		internal static void Call(MonoBehaviour script, string methodName, params object[] args)
		{
			var method = Find(script, methodName, args.Length);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo Find(MonoBehaviour script, string methodName, int arity)
		{
			for (var type = script.GetType(); type != null; type = type.BaseType)
			{
				var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == arity);
				if (method != null)
					return method;
			}
			return null;
		}

		internal static void Schedule(MonoBehaviour script, string methodName, float delay, float rate)
		{
			if (Find(script, methodName, 0) == null)
				Console.Error.WriteLine($"Trying to Invoke method: {script.GetType().Name}.{methodName} couldn't be called.");
			else
				invokes.Add(new Pending { script = script, method = methodName, due = Time.now + delay, rate = rate });
		}

		internal static void StartCoroutine(MonoBehaviour script, IEnumerator routine) => Step(new Pending { script = script, routine = routine });

		static void Step(Pending p)
		{
			routines.Remove(p);
			// Only a destroyed script ends its coroutine here. Unity also stops a coroutine when
			// its object is deactivated.
			if (!p.script || !p.routine.MoveNext())
				return;
			p.frame = frame + 1;
			p.due = Time.now + (p.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
			routines.Add(p);
		}

		/// <summary>
		/// A clone's scripts get their Awake at the next Frame, whereas Unity calls it during
		/// Instantiate for an active object. Components are copied shallowly, so a field that
		/// points into the original still points there. Unity would point such a field at the
		/// matching part of the copy.
		/// </summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, selfActive = original.selfActive };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (var component in original.components.Skip(1))
			{
				var c = copy.Attach((Component)component.Copy());
				if (c is MonoBehaviour script)
					script.awoken = script.started = script.live = false;
			}
			foreach (var child in original.transform.children)
				Clone(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Remove(GameObject o)
		{
			o.transform.children.ToList().ForEach(c => Remove(c.gameObject));
			o.transform.parentTransform?.children.Remove(o.transform);
			o.destroyed = true;
			objects.Remove(o);
			invokes.RemoveAll(i => !i.script);
			routines.RemoveAll(r => !r.script);
		}
	}
}
