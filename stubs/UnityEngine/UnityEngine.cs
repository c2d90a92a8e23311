// Stand-in for the Unity engine, the host of these scripts, which is not rebuilt: the objects,
// components, settings and frame loop that src/ and the start use, plain enough that the
// scripts' results can be read. Parents' rotation and scale are left out of world positions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return FormattableString.Invariant ($"({x:0.###}, {y:0.###}, {z:0.###})"); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name, tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public static GameObject Find (string name) { return all.Find (o => o.name == name); }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			Engine.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }

		/// <summary>Calls the named method, private ones too, on each of the object's MonoBehaviours that has it.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// A message that no behaviour receives is ignored silently here, while Unity's
			// SendMessage logs an error by default.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (behaviour, methodName, value);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws for a tag that
		/// is not defined.
		/// </summary>
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message) { Console.WriteLine (message); }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		/// <summary>
		/// eulerAngles keeps whatever value was set, without wrapping, in this stub, while Unity
		/// returns angles in the range 0 to 360.
		/// </summary>
		public Vector3 localPosition, eulerAngles, localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it appends this as the parent's last child and keeps the world position.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				// Setting parent to null throws here, unlike Unity, which moves the object to the
				// scene root.
				value.children.Add (this);
				position = world;
			}
		}

		public Transform GetChild (int index) { return children[index]; }
		/// <summary>
		/// An object with no parent throws here, unlike Unity, which gives its index among the
		/// scene's root objects.
		/// </summary>
		public int GetSiblingIndex () { return parentTransform.children.IndexOf (this); }
	}

	public class Collider : Component { }

	public class Rigidbody : Component { public bool isKinematic; }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer { }

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset (string name) { return offsets[name]; }
	}

	public class Animation : Component
	{
		string playing;

		public void Play (string clip) { playing = clip; }
		public void Stop () { playing = null; }
		public bool IsPlaying (string clip) { return playing == clip; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { int value; ints.TryGetValue (key, out value); return value; }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	/// <summary>
	/// The engine's loop: each frame advances Time, then calls Start once before a script's first
	/// Update, then Update.
	/// </summary>
	public static class Engine
	{
		public const float step = 1 / 64f;

		/// <summary>A new scene: no objects, and the clock at 0.</summary>
		public static void Reset ()
		{
			GameObject.all.Clear ();
			Time.time = 0;
		}

		public static void Run (float seconds)
		{
			for (float t = 0; t < seconds; t += step) {
				Time.deltaTime = step;
				Time.time += step;
				foreach (GameObject o in GameObject.all.ToArray ())
					foreach (MonoBehaviour behaviour in o.components.OfType<MonoBehaviour> ().ToArray ()) {
						if (!behaviour.started) {
							behaviour.started = true;
							Call (behaviour, "Start");
						}
						Call (behaviour, "Update");
					}
			}
		}

		internal static void Call (Component target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (target, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}
}
