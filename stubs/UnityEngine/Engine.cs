// Stand-in for the Unity player loop (UnityEngine): what the host calls to reset, load a scene and run a frame; coroutines; JSON prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public double due; public int frame; public float left { set { due = Time.now + value; frame = Time.frameCount; } } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		static readonly List<KeyValuePair<Object, double>> dying = new List<KeyValuePair<Object, double>>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject mouseOver;

		// what went wrong in the game's scripts (exceptions, errors logged), as Unity's console would show
		public static readonly List<string> errors = new List<string>();
		// the build's scene names, by index, and what makes the objects of a scene
		public static string[] scenes = new string[0];
		public static Action<int> buildScene;
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToList(); } }

		public static void Reset(string prefsFile)
		{
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear(); destroys.Clear(); dying.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear(); errors.Clear();
			mouseOver = null;
			Time.now = Time.realNow = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.Reset();
			Application.pending = -1; Application.quitting = false; Application.openedURLs.Clear();
			PlayerPrefs.Open(prefsFile);
		}

		// loads a scene now: the objects not kept go, the host builds the scene, its objects wake
		public static void LoadLevel(int index, bool notify)
		{
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(o);
			Application.loadedLevelName = scenes[index];
			building = true;
			try { buildScene(index); } finally { building = false; }
			foreach (MonoBehaviour b in LiveComponents<MonoBehaviour>().Where(b => !b.awoken).ToList()) Awaken(b);
			if (notify) foreach (MonoBehaviour b in Live<MonoBehaviour>()) Send(b, "OnLevelWasLoaded", index);
		}

		// the app goes to the background (true) or comes back (false)
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>()) Send(b, "OnApplicationPause", paused);
		}

		internal static IEnumerable<T> LiveComponents<T>() where T : Component
		{
			return objects.Where(o => !o.destroyed && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();
		}
		// enabled, on active objects, awake
		internal static IEnumerable<T> Live<T>() where T : Behaviour
		{
			return LiveComponents<T>().Where(b => b.enabled && (!(b is MonoBehaviour) || ((MonoBehaviour)(object)b).awoken));
		}

		public static void Frame(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.realNow += dt;
			List<MonoBehaviour> toStart;
			while ((toStart = Live<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in toStart) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				if (message == "OnGUI") { GUI.drawn.Clear(); GUI.buttons.Clear(); }
				foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.started).ToList()) if (b.enabled && !b.dead) Send(b, message);
			}
			foreach (Timer t in invokes.Where(t => t.frame < Time.frameCount && Time.now >= t.due).ToList())
			{
				invokes.Remove(t);
				if (t.owner) Send(t.owner, t.method);
			}
			// Coroutines resume here, after OnGUI, where Unity resumes a coroutine that yielded
			// null between Update and LateUpdate.
			foreach (Coroutine c in coroutines.ToList())
				if (!c.owner) coroutines.Remove(c);
				else if (c.frame < Time.frameCount && (c.www != null ? c.www.isDone : Time.now >= c.due)) c.Step();
			Move();
			Mouse();
			foreach (KeyValuePair<Object, float> d in destroys) dying.Add(new KeyValuePair<Object, double>(d.Key, Time.now + d.Value));
			destroys.Clear();
			foreach (KeyValuePair<Object, double> d in dying.Where(d => Time.now >= d.Value).ToList()) { dying.Remove(d); Kill(d.Key); }
			int level = Application.pending;
			Application.pending = -1;
			if (level >= 0) LoadLevel(level, true);
			Input.EndFrame();
		}

		// rigidbodies move by their velocity; a trigger's box that starts to overlap another box gets OnTriggerEnter
		static void Move()
		{
			foreach (Rigidbody r in LiveComponents<Rigidbody>()) r.transform.position += r.velocity * Time.deltaTime;
			List<Collider> colliders = LiveComponents<Collider>().Where(c => c.enabled).ToList();
			// Only the trigger's own object hears of an overlap, only as OnTriggerEnter, and no
			// Rigidbody is needed; Unity needs one, also tells the other object, and sends
			// OnTriggerStay and OnTriggerExit.
			foreach (Collider t in colliders.Where(c => c.isTrigger))
				foreach (Collider c in colliders.Where(c => c.gameObject != t.gameObject))
				{
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(t, c);
					if (!t.bounds.Intersects(c.bounds)) touching.Remove(pair);
					else if (touching.Add(pair) && t.enabled)
						Tell(t.gameObject, "OnTriggerEnter", c);
				}
		}

		static void Mouse()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject over = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, ~0) ? hit.collider.gameObject : null;
			// Only OnMouseEnter and OnMouseExit are sent, never OnMouseOver as in Unity, and only
			// box colliders can be under the mouse.
			if (over == mouseOver) return;
			if (mouseOver) Tell(mouseOver, "OnMouseExit");
			mouseOver = over;
			if (over) Tell(over, "OnMouseEnter");
		}

		// a message to the enabled behaviours of one object
		static void Tell(GameObject go, string message, params object[] args)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList()) Send(b, message, args);
		}

		// Awake once, then OnEnable when enabled, as a behaviour goes live
		internal static void Awaken(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			if (b.enabled) Send(b, "OnEnable");
		}

		static void Kill(Object o)
		{
			GameObject go = o as GameObject;
			if (o.destroyed) return;
			if (go == null)
			{
				o.destroyed = true;
				if (o is MonoBehaviour) Send((MonoBehaviour)o, "OnDestroy");
				return;
			}
			foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
			// Dying behaviours get OnDestroy but no OnDisable, which Unity sends first.
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken)) Send(b, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
		}

		// calls a message on a behaviour, found by name (private ones too); an exception is logged, as Unity does
		internal static bool Send(MonoBehaviour b, string message, params object[] args)
		{
			string key = b.GetType().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= args.Length);
				methods[key] = m;
			}
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
				if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e) { Error(b.GetType().Name + "." + message, e.InnerException); }
			return true;
		}

		internal static bool Call(List<MonoBehaviour> receivers, string message)
		{
			bool found = false;
			foreach (MonoBehaviour b in receivers) found |= Send(b, message);
			return found;
		}

		internal static void Error(string where, Exception e)
		{
			Console.WriteLine("Exception in " + where + ": " + e);
			errors.Add(where + ": " + e.Message);
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;
		internal WWW www;

		internal void Step()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Engine.Error(owner.GetType().Name + " coroutine", e); more = false; }
			if (!more) { Engine.coroutines.Remove(this); return; }
			object y = routine.Current;
			frame = Time.frameCount;
			www = y as WWW;
			// Only WaitForSeconds and WWW are understood; any other yielded value, a Coroutine
			// included, waits just one frame, where Unity would wait for that coroutine to finish.
			due = Time.now + (y is WaitForSeconds ? ((WaitForSeconds)y).seconds : 0);
		}
	}

	// reads a prefab written as plain JSON (see DESIGN.md "Prefabs") into a GameObject template outside the scene
	static class Prefab
	{
		internal static GameObject Read(string name, string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return Node(name, doc.RootElement, null);
		}

		static GameObject Node(string name, JsonElement e, Transform parent)
		{
			GameObject go = new GameObject(name, false);
			JsonElement v;
			if (parent != null) { go.transform.parentTransform = parent; parent.children.Add(go.transform); }
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("active", out v)) go.activeSelf = v.GetBoolean();
			if (e.TryGetProperty("position", out v)) go.transform.localPosition = (Vector3)Value(typeof(Vector3), v);
			if (e.TryGetProperty("rotation", out v)) go.transform.localEulerAngles = (Vector3)Value(typeof(Vector3), v);
			if (e.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)Value(typeof(Vector3), v);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(c.GetString()) ?? a.GetType("UnityEngine." + c.GetString())).First(t => t != null);
					Component comp = (Component)Activator.CreateInstance(type);
					comp.gameObject = go;
					go.components.Add(comp);
				}
			if (e.TryGetProperty("fields", out v))
				foreach (JsonProperty c in v.EnumerateObject())
				{
					Component comp = go.components.First(x => x.GetType().Name == c.Name);
					foreach (JsonProperty f in c.Value.EnumerateObject()) Set(comp, f.Name, f.Value);
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonProperty c in v.EnumerateObject()) Node(c.Name, c.Value, go.transform);
			return go;
		}

		internal static void Set(object target, string member, JsonElement value)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = target.GetType().GetField(member, all);
			if (f != null) f.SetValue(target, Value(f.FieldType, value));
			else { PropertyInfo p = target.GetType().GetProperty(member, all); p.SetValue(target, Value(p.PropertyType, value)); }
		}

		static object Value(Type type, JsonElement v)
		{
			if (type == typeof(Vector3)) { float[] a = v.EnumerateArray().Select(x => x.GetSingle()).ToArray(); return new Vector3(a[0], a[1], a[2]); }
			if (type == typeof(Material)) return new Material(v.GetString());
			if (type == typeof(Sprite)) return new Sprite { name = v.GetString() };
			if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(v.GetString());
			if (type.IsArray)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(type.GetElementType(), items[i]), i);
				return a;
			}
			if (type.IsEnum) return Enum.Parse(type, v.GetString());
			return Convert.ChangeType(v.ValueKind == JsonValueKind.String ? v.GetString() : v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? (object)false : v.GetDouble(), type);
		}
	}
}
