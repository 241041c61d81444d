// Stand-in for the Unity engine's scripting API (namespace UnityEngine), as ../shared/STANDIN.md
// specifies it: only what the game's scripts call, doing the work they rely on. No rendering,
// collision detection or animation playback; the frames are run by the host side, Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get => objectName; set => objectName = value; }

		internal virtual bool alive => !destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || !a.alive, bNull = b is null || !b.alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static implicit operator bool(Object o) => o != null;

		public override bool Equals(object o) => ReferenceEquals(this, o);

		public override int GetHashCode() => base.GetHashCode();

		internal object Copy() => MemberwiseClone();

		public static GameObject Instantiate(GameObject original) => Engine.Clone(original, null);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = Engine.Clone(original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removal is immediate here and no OnDisable or OnDestroy is sent. Unity delays
		/// destruction until after the current Update loop and sends those messages.
		/// </summary>
		public static void Destroy(Object o)
		{
			if (o is GameObject go)
				Engine.Remove(go);
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			Attach(new Transform());
			if (inScene)
				Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public bool activeSelf => selfActive;
		public bool activeInHierarchy => selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value) => selfActive = value;

		public bool CompareTag(string other) => tag == other;

		internal T Attach<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The new script's Awake waits for the next Engine.Frame. Unity calls Awake inside
		/// AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			if (component is Transform rect)
			{
				rect.gameObject = this;
				rect.TakePlaceOf(transform);
				components[0] = rect;
				return component;
			}
			return Attach(component);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default;
			var own = GetComponent<T>();
			return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// This matches only a whole name. Unity's GameObject.Find also accepts a path with "/".
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the method on each script of the object, as an animation clip's event does.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no script has is silently skipped. Unity's SendMessage, with its
			// default options, logs an error when there is no receiver.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;

		public bool CompareTag(string other) => gameObject.CompareTag(other);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	/// <summary>Position and Euler angles: world = parent's world + local, with no scale.</summary>
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		Vector3 localEuler;

		public Vector3 localPosition { get; set; }

		public Vector3 position
		{
			// Parent rotation is ignored: a child's offset is not turned by it, and world angles
			// are the parent's and child's Euler angles added together. Unity composes these as
			// rotations.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		Vector3 WorldEuler => parentTransform == null ? localEuler : parentTransform.WorldEuler + localEuler;

		public Vector3 localEulerAngles { get => Wrap(localEuler); set => localEuler = value; }

		public Vector3 eulerAngles
		{
			get => Wrap(WorldEuler);
			set => localEuler = parentTransform == null ? value : value - parentTransform.WorldEuler;
		}

		public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }
		public Quaternion localRotation { get => Quaternion.Euler(localEulerAngles); set => localEulerAngles = value.eulerAngles; }

		/// <summary>Angles read back in 0 to 360, as Unity reports them.</summary>
		static Vector3 Wrap(Vector3 e) => new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));

		static float Wrap(float angle) => (angle % 360f + 360f) % 360f;

		public void Rotate(Vector3 eulers) => localEuler += eulers;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position, worldEuler = WorldEuler;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				eulerAngles = worldEuler;
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		/// <summary>
		/// This searches direct children by exact name only. Unity's Transform.Find also follows a
		/// path with "/".
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

		internal void TakePlaceOf(Transform old)
		{
			localPosition = old.localPosition;
			localEuler = old.localEuler;
			children = old.children;
			children.ForEach(c => c.parentTransform = this);
			parentTransform = old.parentTransform;
			if (parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf(old)] = this;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>Carries Euler angles only: no script multiplies rotations.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion identity => default;

		/// <summary>
		/// Angles are stored as given, so Quaternion.Euler(new Vector3(0, 400, 0)).eulerAngles
		/// reads back 400. Unity would give 40.
		/// </summary>
		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color yellow => new Color(1, 1, 0, 1);
		public static Color magenta => new Color(1, 0, 1, 1);
		public static Color white => new Color(1, 1, 1, 1);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static Color operator *(Color c, float d) => new Color(c.r * d, c.g * d, c.b * d, c.a * d);
	}

	public static class Mathf
	{
		public static float PingPong(float t, float length)
		{
			float cycle = t - MathF.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(cycle - length);
		}

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					var v = new Vector3(Next(), Next(), Next());
					if (v.x * v.x + v.y * v.y + v.z * v.z <= 1)
						return v;
				}
			}
		}

		static float Next() => (float)(random.NextDouble() * 2 - 1);
	}

	/// <summary>Moves a non-kinematic body by its velocity at each physics step; no gravity, no collisions.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
				velocity += force * (Time.deltaTime / mass);
		}
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider { }

	public class Collision
	{
		internal Collision(GameObject other) => gameObject = other;

		public GameObject gameObject { get; }
		public Collider collider => gameObject.GetComponent<Collider>();
	}

	public class Renderer : Behaviour
	{
		Material own;

		public Material material { get => own ??= new Material(); set => own = value; }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get; set; }

		public void SetColor(string name, Color color) => colors[name] = color;

		public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
	}

	public class Shader : Object
	{
		/// <summary>
		/// An unknown name still gives a new Shader. Unity returns null for a shader it can't find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class LensFlare : Behaviour { }

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, since nothing plays. In Unity it turns false when the
		/// clip ends.
		/// </summary>
		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public float speed { get; set; } = 1;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
	}

	public struct AnimatorStateInfo { }

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public static class Time
	{
		internal static double now;

		public static float time => (float)now;
		/// <summary>
		/// This equals time. Unity's fixedTime advances only in fixed-timestep steps.
		/// </summary>
		public static float fixedTime => (float)now;
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	/// <summary>Kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel => Engine.scenes.FindIndex(s => s.name == loadedLevelName);

		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void LoadLevel(int index) => LoadLevel(Engine.scenes[index].name);
		public static void OpenURL(string url) => Engine.opened.Add(url);
		public static void Quit() => Engine.QuitRequested = true;

		/// <summary>No renderer here: writes a blank placeholder file of that name.</summary>
		public static void CaptureScreenshot(string filename, int superSize)
		{
			System.IO.File.WriteAllBytes(filename, Array.Empty<byte>());
			Engine.screenshots.Add(filename);
		}
	}

	public enum KeyCode { F, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);

		/// <summary>
		/// An axis that was never set reads 0. Unity throws for an axis name that isn't set up.
		/// </summary>
		public static float GetAxis(string axisName) => Engine.axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	/// <summary>The art is missing: each load is a blank placeholder prefab of that name, outside the scene.</summary>
	public static class Resources
	{
		public static Object Load(string path) => new GameObject(path, false);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
	}

	public class Image : Behaviour
	{
		float fill = 1;

		public Color color { get; set; } = Color.white;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}

	public class Button : Behaviour { }
}
