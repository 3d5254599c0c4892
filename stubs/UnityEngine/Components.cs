// Stand-in for Unity's built-in components and assets (UnityEngine): camera, box physics, renderers, materials, text, audio.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get { return Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
		}

		float tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / (v.z * tan * aspect) + 1) / 2 * Screen.width, (v.y / (v.z * tan) + 1) / 2 * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 v = new Vector3((s.x / Screen.width * 2 - 1) * s.z * tan * aspect, (s.y / Screen.height * 2 - 1) * s.z * tan, s.z);
			return transform.position + transform.rotation * v;
		}

		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;

		Vector3[] Corners()
		{
			Vector3[] c = new Vector3[8];
			for (int i = 0; i < 8; i++)
				c[i] = transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
			return c;
		}

		public override Bounds bounds
		{
			get
			{
				Vector3[] c = Corners();
				Vector3 min = c.Aggregate(Vector3.Min), max = c.Aggregate(Vector3.Max);
				return new Bounds((min + max) / 2, max - min);
			}
		}

		// slab test in the box's own space; only boxes in front of the origin are hit
		internal override bool Hit(Ray ray, out float distance)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float h = size[i] / 2;
				if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > h) { distance = 0; return false; } continue; }
				float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders(int layerMask)
		{
			return Engine.LiveComponents<Collider>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in Colliders(layerMask))
			{
				float d;
				if (c.Hit(ray, out d) && d <= maxDistance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders(~0).Where(c => Vector3.Distance(c.bounds.ClosestPoint(position), position) <= radius).ToArray();
		}
	}

	public static class LayerMask
	{
		static Dictionary<string, int> layers;
		public static int NameToLayer(string layerName)
		{
			if (layers == null)
			{
				layers = new Dictionary<string, int>();
				foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset")), @"Layer (\d+): (.+)"))
					layers[m.Groups[2].Value.Trim()] = int.Parse(m.Groups[1].Value);
			}
			int layer;
			return layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// Bodies only move by this velocity: no gravity, drag or collisions act on them, unlike
		/// Unity, where a Rigidbody falls under gravity by default.
		/// </summary>
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }

		// pushes away from the point (moved down by the upwards modifier), falling to nothing at the radius
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 from = explosionPosition - new Vector3(0, upwardsModifier, 0), away = transform.position - from;
			// A radius of 0 applies no force here, while Unity then applies the full force at any
			// distance.
			float falloff = 1 - Vector3.Distance(transform.position, explosionPosition) / explosionRadius;
			if (falloff > 0) AddForce(away.normalized * explosionForce * falloff);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] list = new Material[0];
		bool own;

		/// <summary>
		/// Always a unit box at the object's position, not the mesh's world bounds as in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
		/// <summary>
		/// The getter copies the array but not its materials, while Unity's getter gives this
		/// renderer its own copies of all of them.
		/// </summary>
		public Material[] materials { get { return (Material[])list.Clone(); } set { list = (Material[])value.Clone(); own = false; } }
		// the first material, copied on first use as Unity does
		public Material material
		{
			get
			{
				if (list.Length == 0) list = new[] { new Material("Default-Material") };
				if (!own) { list[0] = new Material(list[0]); own = true; }
				return list[0];
			}
			set { if (list.Length == 0) list = new Material[1]; list[0] = value; own = true; }
		}
		internal override void Reset() { list = (Material[])list.Clone(); own = false; }
	}

	public class MeshRenderer : Renderer { }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Nothing plays: isPlaying stays true until Stop, even for a clip that is not looped,
		/// which in Unity turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("Sound: " + (clip ? clip.name : "none") + " plays"); }
		public void Stop() { if (isPlaying) Debug.Log("Sound: " + (clip ? clip.name : "none") + " stops"); isPlaying = false; }
	}
}
