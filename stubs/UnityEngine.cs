// Plain stand-in for the Unity engine (UnityEngine), not the engine: only the members that src/ and
// the example call. Objects live in one list, the example runs the frames, and the math hands on to
// System.Numerics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		// Copies a GameObject with its transform values and its components with their field values.
		public static Object Instantiate (Object original)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)");
			copy.SetActive (source.activeSelf);
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components)
				copy.components.Add (c.CopyTo (copy));
			return copy;
		}

		public static void Destroy (Object obj)
		{
			if (!(obj is GameObject go) || go.destroyed)
				return;
			go.destroyed = true;
			GameObject.live.Remove (go);
			foreach (Transform child in go.transform)
				Destroy (child.gameObject);
			go.transform.SetParent (null);
		}

		// The components of type T on the active live objects.
		public static T[] FindObjectsOfType<T> ()
		{
			return GameObject.live.Where (g => g.activeSelf).Select (g => g.GetComponent<T> ()).Where (c => c != null).ToArray ();
		}
	}

	public class GameObject : Object
	{
		// The objects of the open scene, in the order they were made.
		public static readonly List<GameObject> live = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform = new Transform ();

		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform.gameObject = this;
			live.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		// Calls the method, private or public, on each behaviour of this object that has it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ()) {
				var m = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}

		// The first active live object with that name.
		public static GameObject Find (string name)
		{
			return live.FirstOrDefault (g => g.activeSelf && g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string name => gameObject.name;

		// The AudioSource on the same object.
		public AudioSource audio => GetComponent<AudioSource> ();

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine through at once.
		public void StartCoroutine (IEnumerator routine)
		{
			while (routine.MoveNext ()) {
			}
		}
	}

	// Position and rotation are kept in world space; the parent only groups the children.
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = N.Quaternion.Identity;
		public Vector3 localScale = Vector3.one;

		private Transform parent;
		private readonly List<Transform> children = new List<Transform> ();

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}

		// Degrees in 0..360, for a rotation made about Z, then X, then Y.
		public Vector3 eulerAngles {
			get {
				N.Quaternion q = rotation;
				float x = MathF.Asin (Math.Clamp (2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = MathF.Atan2 (2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = MathF.Atan2 (2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
		}

		static float Degrees (float radians)
		{
			return (radians * 180 / MathF.PI % 360 + 360) % 360;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			var q = N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis), angle * MathF.PI / 180);
			position = (N.Vector3)point + N.Vector3.Transform ((N.Vector3)position - point, q);
			rotation = q * rotation;
		}

		// Turns by euler degrees in its own space.
		public void Rotate (Vector3 eulers)
		{
			rotation = (N.Quaternion)rotation * Quaternion.Euler (eulers);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public static readonly Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b)
		{
			return N.Vector2.Distance (new N.Vector2 (a.x, a.y), new N.Vector2 (b.x, b.y));
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static readonly Vector3 zero = new Vector3 (0, 0, 0), one = new Vector3 (1, 1, 1);
		public static readonly Vector3 up = new Vector3 (0, 1, 0), down = new Vector3 (0, -1, 0);
		public static readonly Vector3 left = new Vector3 (-1, 0, 0), right = new Vector3 (1, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (float f, Vector3 v)
		{
			return new Vector3 (f * v.x, f * v.y, f * v.z);
		}

		public static implicit operator N.Vector3 (Vector3 v)
		{
			return new N.Vector3 (v.x, v.y, v.z);
		}

		public static implicit operator Vector3 (N.Vector3 v)
		{
			return new Vector3 (v.X, v.Y, v.Z);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		private N.Quaternion q;

		// Turns about Z, then X, then Y, by degrees.
		public static Quaternion Euler (Vector3 e)
		{
			const float rad = MathF.PI / 180;
			return N.Quaternion.CreateFromYawPitchRoll (e.y * rad, e.x * rad, e.z * rad);
		}

		public static implicit operator N.Quaternion (Quaternion r)
		{
			return r.q;
		}

		public static implicit operator Quaternion (N.Quaternion q)
		{
			return new Quaternion { q = q };
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public class SphereCollider : Collider
	{
		// Times the object's scale.
		public float radius = 0.5f;
	}

	public static class Physics
	{
		// The nearest active object with a sphere collider that the ray meets.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			foreach (var c in Object.FindObjectsOfType<SphereCollider> ()) {
				N.Vector3 toCentre = (N.Vector3)c.transform.position - ray.origin;
				float along = N.Vector3.Dot (toCentre, ray.direction);
				float r = c.radius * c.transform.localScale.x;
				float miss = toCentre.LengthSquared () - along * along;
				float distance = along - MathF.Sqrt (r * r - miss);
				if (miss <= r * r && distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hit.collider = c;
				}
			}
			return hit.collider;
		}
	}

	public class Camera : Component
	{
		// The Camera on the first active live object.
		public static Camera main => FindObjectsOfType<Camera> ().FirstOrDefault ();

		// A perspective ray through the screen point, with a 60° field of view.
		public Ray ScreenPointToRay (Vector3 point)
		{
			float h = Screen.height, t = MathF.Tan (MathF.PI / 6) / h;
			var d = new N.Vector3 ((2 * point.x - Screen.width) * t, (2 * point.y - h) * t, 1);
			return new Ray { origin = transform.position, direction = N.Vector3.Transform (N.Vector3.Normalize (d), (N.Quaternion)transform.rotation) };
		}
	}

	public class AudioClip : Object
	{
	}

	// The stand-in's speaker writes a line naming the clip.
	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
			Console.WriteLine ("AudioSource " + name + " plays " + clip.name);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the example for the current frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static bool rightButtonDown, rightButton;
		public static Vector3 mousePosition;

		public static int touchCount => touches.Length;

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 1 && rightButtonDown;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 1 && rightButton;
		}
	}

	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		// The scene that the example opens at the end of the frame.
		public static string levelToLoad;

		public static void LoadLevel (string name)
		{
			levelToLoad = name;
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			levelToLoad = name;
			return new AsyncOperation ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width, height;
		public static float dpi;
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute (string tooltip)
		{
		}
	}
}
