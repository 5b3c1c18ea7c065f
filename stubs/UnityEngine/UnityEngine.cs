// Stand-in for the Unity engine: only the members that src/ and the example call, doing their
// plain work. No renderer, no physics engine, no editor; the example plays the host's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum KeyCode { Space, E, W }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2 (0, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// Kept as angles, each read back in 0..360 as Unity gives it
	public struct Quaternion {
		private Vector3 angles;
		public Vector3 eulerAngles => angles;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { angles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);
		static float Wrap (float angle) => (angle % 360 + 360) % 360;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1, 1, 1, 1);
		// Hue from 0 to 1 around the colour wheel
		public static Color HSVToRGB (float h, float s, float v) {
			float Channel (float n) {
				float k = (n + h * 6) % 6;
				return v - v * s * Math.Max (0, Math.Min (k, Math.Min (4 - k, 1)));
			}
			return new Color (Channel (5), Channel (3), Channel (1), 1);
		}
	}

	public static class Mathf {
		public static float Abs (float f) => Math.Abs (f);
	}

	public static class Time {
		/// <summary>
		/// Fixed here. Unity gives the measured time of the last frame.
		/// </summary>
		public static float deltaTime => 1f / 60;    //one frame at 60 fps
	}

	public static class Input {
		private static Dictionary<string, float> axes = new ();
		private static HashSet<KeyCode> held = new (), heldBefore = new ();

		// The host sets the axes and the keys held for the next frame
		public static void SetFrame (Dictionary<string, float> newAxes, HashSet<KeyCode> keys) {
			axes = newAxes;
			heldBefore = held;
			held = keys;
		}
		/// <summary>
		/// Gives the raw value, and 0 for an unknown name. Unity smooths keyboard axes and throws
		/// for an axis that is not set up.
		/// </summary>
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
		public static bool GetKeyDown (KeyCode key) => held.Contains (key) && !heldBefore.Contains (key);
		public static bool GetKeyUp (KeyCode key) => !held.Contains (key) && heldBefore.Contains (key);
	}

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component { }

	public class GameObject : Object {
		public static readonly List<GameObject> scene = new ();    //every object of the scene
		public string tag;
		public Transform transform;
		private readonly List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		public static GameObject Find (string name) => scene.Find (o => o.name == name);

		// Calls the method of that name, public or private, on each component
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				// A message that no component takes does nothing here. Unity's default reports an
				// error.
				method?.Invoke (component, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
			}
		}
	}

	public class Transform : Component {
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localPosition;
		public Quaternion rotation;
		/// <summary>
		/// rotation and localRotation share one field here, even under a parent. In Unity, rotation
		/// is in world space.
		/// </summary>
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Transform parent;
		public Transform FindChild (string name) => GameObject.scene.Find (o => o.transform.parent == this && o.name == name)?.transform;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		// One physics step of 0.02 s on a mass of 1
		public void AddForce (Vector2 force) {
			velocity.x += force.x * 0.02f;
			velocity.y += force.y * 0.02f;
		}
	}

	public class Animator : Component {
		private readonly Dictionary<string, object> parameters = new ();
		public void SetFloat (string name, float value) => parameters[name] = value;
		public void SetBool (string name, bool value) => parameters[name] = value;
		public float GetFloat (string name) => parameters.GetValueOrDefault (name) is float f ? f : 0;
		public bool GetBool (string name) => parameters.GetValueOrDefault (name) is true;
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
