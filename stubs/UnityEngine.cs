// Stand-in for the Unity engine (UnityEngine, UnityEngine.Events, UnityEngine.Serialization).
// Unity is the host and is not rebuilt: this holds only the members the project's scripts call,
// each doing the plain real thing, plus Host, the engine's own part that no script calls
// (running frames, the scene's objects, the registered assets).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c && c) { c.gameObject.components.Remove(c); c.destroyed = true; }
		}

		/// <summary>Marks the object (or a component's object) to survive Host.LoadScene.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>As in Unity, a destroyed object tests false and equals null.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return !a || !b ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Runs the routine up to its first yield now, then on the frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			c.Step();
			if (!c.done) Host.coroutines.Add(c);
			return c;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public int layer { get; set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>This object's component, else the first one found among its active children.</summary>
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy) return default(T);
			var c = GetComponent<T>();
			if (c != null) return c;
			foreach (var child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy) Host.Awake(c);
			return c;
		}

		/// <summary>Activating calls Awake on the components that have not had it yet, as Unity does.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy) Host.AwakeTree(this);
		}

		/// <summary>Calls the named method, whatever its access, on every component of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (var c in components.ToArray())
			{
				var m = Host.FindMethod(c.GetType(), methodName, 1);
				if (m != null) m.Invoke(c, new[] { value });
			}
		}

		internal void DestroyTree()
		{
			if (!this) return;
			destroyed = true;
			foreach (var c in components) c.destroyed = true;
			foreach (var child in transform.children.ToArray()) child.gameObject.DestroyTree();
			transform.SetParent(null);
			Host.objects.Remove(this);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform p)
		{
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
		}

		/// <summary>The child at a path of names separated by '/', active or not.</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (var part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0f) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
	}

	public static class Random
	{
		static readonly System.Random rng = new System.Random();
		/// <summary>min inclusive, max exclusive; min when the range is empty.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>
		/// The asset the host registered for the path, else a text file under Resources beside
		/// the binaries as a TextAsset, else null, as Unity gives for a missing asset.
		/// </summary>
		public static Object Load(string path)
		{
			Object asset;
			if (Host.assets.TryGetValue(path, out asset)) return asset;
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Texture : Object { }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	/// <summary>Keeps what is set on it, for the renderer that isn't here.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; }
		public void SetColor(string name, Color value) { values[name] = value; }
		public void SetTexture(string name, Texture value) { values[name] = value; }
		public void SetFloat(string name, float value) { values[name] = value; }
		public Color GetColor(string name) { return (Color)values[name]; }
		public Texture GetTexture(string name) { return (Texture)values[name]; }
		public float GetFloat(string name) { return (float)values[name]; }
	}

	/// <summary>Kept in a file under persistentDataPath, read and written on each call.</summary>
	public static class PlayerPrefs
	{
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
		}

		// Each value is kept with a letter for its type, as Unity keeps ints and strings apart.
		static void Write(string key, string typedValue)
		{
			var prefs = Read();
			prefs[key] = typedValue;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		static string Get(string key, char type)
		{
			string v;
			return Read().TryGetValue(key, out v) && v[0] == type ? v.Substring(1) : null;
		}

		public static int GetInt(string key, int defaultValue = 0) { var v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static void SetInt(string key, int value) { Write(key, "i" + value); }
		public static string GetString(string key) { return Get(key, 's') ?? ""; }
		public static void SetString(string key, string value) { Write(key, "s" + value); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>This machine has no touch screen.</summary>
		public static bool multiTouchEnabled { get { return false; } }

		/// <summary>Whether the key went down this frame; Escape is Android's back key.</summary>
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		static string Dir(string sub)
		{
			var path = Path.Combine(Host.Root, sub);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string dataPath { get { return Dir("Data"); } }
		public static string persistentDataPath { get { return Dir("persistent"); } }
		public static string temporaryCachePath { get { return Dir("cache"); } }
		public static string streamingAssetsPath { get { return Dir("Data/StreamingAssets"); } }
		/// <summary>This machine's platform.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		/// <summary>Pauses the editor; there is none here.</summary>
		public static void Break() { }
	}

	/// <summary>
	/// Java objects of the Android device, which is not rebuilt: the UnityPlayer class gives the
	/// current activity, whose folder calls give File objects for folders of this machine.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		readonly string path;

		internal AndroidJavaObject(string path) { this.path = path; }

		public T Call<T>(string methodName, params object[] args)
		{
			if (methodName == "getCanonicalPath") return (T)(object)path;
			var folders = new Dictionary<string, string> { { "getFilesDir", "files" }, { "getCacheDir", "cache" }, { "getExternalFilesDir", "external/files" }, { "getExternalCacheDir", "external/cache" } };
			var dir = Path.Combine(Host.Root, "device", folders[methodName]);
			Directory.CreateDirectory(dir);
			return (T)(object)new AndroidJavaObject(dir);
		}

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName != "currentActivity") throw new MissingFieldException(fieldName);
			return (T)(object)new AndroidJavaObject(null);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null) { }
	}

	public abstract class CustomYieldInstruction
	{
		public abstract bool keepWaiting { get; }
	}

	public sealed class Coroutine : CustomYieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal object wait;
		internal bool done;

		public override bool keepWaiting { get { return !done; } }

		/// <summary>
		/// Goes on once what it waits for is over, up to the next yield: null waits a frame, an
		/// instruction until it is over, and a nested routine runs in place.
		/// </summary>
		internal void Step()
		{
			var instruction = wait as CustomYieldInstruction;
			if (instruction != null && instruction.keepWaiting) return;
			while (stack.Count > 0)
			{
				var top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				wait = top.Current;
				if (!(wait is IEnumerator)) return;
				stack.Push((IEnumerator)wait);
			}
			done = true;
		}
	}

	public sealed class WaitForSeconds : CustomYieldInstruction
	{
		readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
		public override bool keepWaiting { get { return Time.time < until; } }
	}

	/// <summary>A real HTTP GET through HttpClient, which follows this machine's proxy setting.</summary>
	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;

		public WWW(string url)
		{
			this.url = url;
			task = Fetch();
		}

		async Task Fetch()
		{
			try
			{
				using (var response = await client.GetAsync(url))
				{
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public string url { get; }
		public string text { get; private set; } = "";
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public override bool keepWaiting { get { return !isDone; } }
	}

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header) { this.header = header; }
		public string header { get; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { menuItem = itemName; }
		public string menuItem { get; }
	}

	/// <summary>
	/// The engine's own part, which Unity does and no script calls: the scene's objects, the
	/// assets the host registers, and running frames.
	/// </summary>
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The folder of this machine that holds Application's paths.</summary>
		public static string Root = Path.Combine(Path.GetTempPath(), "unity-host");

		/// <summary>
		/// One frame: time moves on, Start runs once on behaviours new to the frame, then Update
		/// on every active and enabled behaviour, then the coroutines go on.
		/// </summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b && b.enabled && b.gameObject.activeInHierarchy))
				Call(b, "Update");
			foreach (var c in coroutines.ToArray())
			{
				if (c.owner && c.owner.gameObject.activeInHierarchy) c.Step();
				if (c.done || !c.owner) coroutines.Remove(c);
			}
			Input.down.Clear();
		}

		/// <summary>The key goes down in the next frame.</summary>
		public static void KeyDown(KeyCode key)
		{
			Input.down.Add(key);
		}

		/// <summary>Runs frames at about real-time pace until done() or the seconds run out; tells whether done() came true.</summary>
		public static bool RunUntil(Func<bool> done, float seconds)
		{
			var end = DateTime.UtcNow.AddSeconds(seconds);
			while (!done())
			{
				if (DateTime.UtcNow > end) return false;
				System.Threading.Thread.Sleep(16);
				Frame();
			}
			return true;
		}

		/// <summary>Registers the placeholder asset that Resources.Load gives for the path; a GameObject leaves the scene.</summary>
		public static void Asset(string path, Object asset)
		{
			var go = asset as GameObject;
			if (go != null) Leave(go);
			assets[path] = asset;
		}

		static void Leave(GameObject go)
		{
			objects.Remove(go);
			foreach (var child in go.transform.children) Leave(child.gameObject);
		}

		/// <summary>Loading a new scene: every object not kept by DontDestroyOnLoad goes.</summary>
		public static void LoadScene()
		{
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.keep).ToArray()) go.DestroyTree();
		}

		/// <summary>A fresh start of the player: no objects, assets or coroutines.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) go.DestroyTree();
			coroutines.Clear();
			assets.Clear();
		}

		internal static void Awake(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			foreach (var c in go.components.ToArray()) Awake(c);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
		}

		static void Call(MonoBehaviour b, string method)
		{
			var m = FindMethod(b.GetType(), method, 0);
			if (m != null) m.Invoke(b, null);
		}

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
				if (m != null) return m;
			}
			return null;
		}
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (var l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.Serialization
{
	[AttributeUsage(AttributeTargets.Field)]
	public class FormerlySerializedAsAttribute : Attribute
	{
		public FormerlySerializedAsAttribute(string oldName) { this.oldName = oldName; }
		public string oldName { get; }
	}
}
