// Stand-in for the Unity engine: the members that the scripts call, and a Scene that plays frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString () { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}
	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}
	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f) { a = c.a / 255f }; }
	}
	public static class Mathf {
		public const float PI = System.MathF.PI;
		public static float Sin (float f) { return System.MathF.Sin (f); }
	}
	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>
		/// The result never reaches max here, unlike Unity's float Range, which includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}
	public static class Time {
		/// <summary>
		/// A plain field that Scene.Frame raises by a fixed 0.02 per frame, unlike Unity's
		/// read-only Time.time, which follows real elapsed time.
		/// </summary>
		public static float time;
	}

	public class GameObject {
		public string name;
		internal bool active = true, destroyed;
		internal List<Component> components = new List<Component> ();
		internal List<GameObject> children = new List<GameObject> ();
		public GameObject (string name) { this.name = name; AddComponent<Transform> (); }
		public Transform transform { get { return GetComponent<Transform> (); } }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new () { T c = new T { gameObject = this }; components.Add (c); return c; }
		/// <summary>
		/// Children keep their own flag here, unlike Unity, where deactivating a parent also
		/// deactivates its children.
		/// </summary>
		public void SetActive (bool value) { active = value; }
		public static GameObject Find (string name) { return Scene.objects.Find (o => o.active && o.name == name); }
		internal GameObject Copy (Dictionary<object, object> map) {
			GameObject g = (GameObject)(map [this] = MemberwiseClone ());
			g.components = components.Select (c => c.Copy (map)).ToList ();
			g.children = children.Select (c => c.Copy (map)).ToList ();
			return g;
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		internal Component Copy (Dictionary<object, object> map) { return (Component)(map [this] = MemberwiseClone ()); }
	}

	public class Transform : Component {
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		Vector3 rotation;
		public void Rotate (Vector3 eulers) { rotation = rotation + eulers; }
		// In world space, as nothing moved here is rotated.
		public void Translate (Vector3 translation) { position = position + translation; }
		/// <summary>
		/// Only lists the child under the parent, unlike Unity, where the child then moves with its
		/// parent; here moving a parent leaves its children where they are.
		/// </summary>
		public void SetParent (Transform parent) { parent.gameObject.children.Add (gameObject); }
	}
	public class Camera : Component {
		public float orthographicSize;
	}
	public class SpriteRenderer : Component {
		public Color color;
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;
		// Fields that pointed inside the original, gameObject too, point at the copies.
		public static GameObject Instantiate (GameObject original) {
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = original.Copy (map);
			foreach (Component c in map.Values.OfType<Component> ())
				foreach (FieldInfo f in c.GetType ().GetFields (Scene.All))
					if (f.GetValue (c) is object v && map.TryGetValue (v, out object m))
						f.SetValue (c, m);
			Scene.Add (copy);
			Scene.Awake (map.Values.OfType<MonoBehaviour> ().ToList ());
			return copy;
		}
		public static void Destroy (GameObject g) { g.destroyed = true; g.children.ForEach (Destroy); }
	}

	// The objects in play, and Unity's loop.
	public static class Scene {
		internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static void Add (GameObject g) { objects.Add (g); g.children.ForEach (Add); }
		internal static void Awake (List<MonoBehaviour> behaviours) {
			foreach (MonoBehaviour b in behaviours.Where (b => !b.awake)) { b.awake = true; Call (b, "Awake"); }
		}
		static void Call (MonoBehaviour b, string method) {
			b.GetType ().GetMethod (method, All)?.Invoke (b, null);
		}
		static List<MonoBehaviour> Behaviours () {
			return objects.Where (o => o.active).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}
		public static void Frame () {
			Awake (Behaviours ());
			foreach (MonoBehaviour b in Behaviours ().Where (b => !b.started)) { b.started = true; Call (b, "Start"); }
			Behaviours ().ForEach (b => Call (b, "Update"));
			objects.RemoveAll (o => o.destroyed);
			Time.time += 0.02f;
		}
	}
}
