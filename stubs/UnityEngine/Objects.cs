// Stand-in for Unity's object model (UnityEngine): Object with Unity's null rules, GameObject, Component, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;
		internal virtual bool dead { get { return destroyed; } }

		static bool IsNull(Object o) { return (object)o == null || o.dead; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>
		/// Only a GameObject is copied here, and a Component or any other Object throws
		/// ArgumentException. Unity instead copies a component's whole GameObject and returns the
		/// matching component of the copy.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			if (go == null) throw new ArgumentException("Instantiate: only GameObjects are copied");
			GameObject copy = go.Copy(null, go.name + "(Clone)");
			if (copy.activeInHierarchy) copy.Wake();
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { if (obj) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, t)); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			go.transform.root.gameObject.kept = true;
		}

		protected internal Object CloneObject() { return (Object)MemberwiseClone(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept, asset;
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			asset = !inScene;
			if (inScene) Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal void Check() { if (destroyed) throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it."); }

		public T GetComponent<T>() where T : Component { Check(); return components.OfType<T>().FirstOrDefault(c => !c.destroyed); }
		public T[] GetComponents<T>() where T : Component { Check(); return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public Component GetComponent(string type) { Check(); return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Check();
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy && !Engine.building) Engine.Awaken(b);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool before = activeInHierarchy;
			activeSelf = value;
			if (!before && activeInHierarchy) Wake();
			else if (before && !activeInHierarchy) Each(b => b.enabled, b => Engine.Send(b, "OnDisable"));
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(value);
			SetActive(value);
		}

		/// <summary>
		/// This stub matches the name only, so a name holding '/' finds nothing unless an object
		/// bears that exact name. Unity reads '/' as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public void SendMessage(string methodName)
		{
			if (!Engine.Call(components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList(), methodName))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Awake and OnEnable for this object and its active children, as Unity does when an object goes live
		internal void Wake()
		{
			Each(b => true, Engine.Awaken);
		}

		void Each(Func<MonoBehaviour, bool> filter, Action<MonoBehaviour> act)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) if (!b.destroyed && filter(b)) act(b);
			foreach (Transform child in transform.children.ToList())
				if (child.gameObject.activeSelf) child.gameObject.Each(filter, act);
		}

		internal GameObject Copy(Transform parent, string newName)
		{
			GameObject copy = new GameObject(newName, true) { tag = tag, layer = layer, activeSelf = activeSelf };
			Transform t = copy.transform;
			t.parentTransform = parent;
			if (parent != null) parent.children.Add(t);
			t.localPosition = transform.localPosition; t.localRotation = transform.localRotation; t.localScale = transform.localScale;
			foreach (Component c in components)
			{
				// MemberwiseClone copies field references as they are. A component field that
				// pointed at an object inside the original hierarchy still points at the original
				// in the copy, whereas Unity remaps such references to the matching copies.
				Component cc = (Component)c.CloneObject();
				cc.gameObject = copy;
				cc.Reset();
				copy.components.Add(cc);
			}
			foreach (Transform child in transform.children) child.gameObject.Copy(t, child.name);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal override bool dead { get { return destroyed || gameObject == null || gameObject.destroyed; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public virtual Transform transform { get { gameObject.Check(); return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		internal virtual void Reset() { }
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && gameObject.activeInHierarchy && b.awoken) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal override void Reset() { awoken = started = false; }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, left = time }); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 scale = Vector3.one;
		Quaternion rot = Quaternion.identity;
		public Vector3 localPosition;

		public override Transform transform { get { return this; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		// a zero quaternion (ButtonsManager's new Quaternion(0,0,0,0)) acts as no rotation
		public Quaternion localRotation { get { return rot; } set { rot = value.x == 0 && value.y == 0 && value.z == 0 && value.w == 0 ? Quaternion.identity : value; } }
		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, unlike Unity,
		/// which throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				scale = value == null ? s : Div(s, value.lossyScale);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? rot : parentTransform.rotation * rot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return rot.eulerAngles; } set { rot = Quaternion.Euler(value); } }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPosition + rot * Vector3.Scale(scale, p);
			return parentTransform == null ? v : parentTransform.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
			return Div(Quaternion.Inverse(rot) * (p - localPosition), scale);
		}

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
