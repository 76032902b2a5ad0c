// A plain stand-in of the Unity engine, which is not rebuilt here: only the members that src/, the
// example and the tests call, each doing its plain work.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2 { public float x, y; }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
	}

	public struct Quaternion { public Vector3 eulerAngles; }

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public enum TextAnchor { UpperCenter }

	public static class Mathf { public static int FloorToInt (float f) { return (int)System.Math.Floor(f); } }

	public static class Debug { public static void Log (object message) { System.Console.WriteLine(message); } }

	/// <summary>
	/// These can be set here so tests can change the size; Unity's are read-only.
	/// </summary>
	public static class Screen { public static int width = 640, height = 960; }

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs are kept only in memory for the run, whereas Unity saves them to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear(); }
	}

	// The stand-in's own clock: Advance moves it on and runs each Invoke that has fallen due.
	public static class Engine {
		public static float time;
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		public static void Advance (float seconds) {
			time += seconds;
			int i;
			while ((i = invokes.FindIndex(x => x.due <= time)) >= 0)
			{
				var call = invokes[i];
				invokes.RemoveAt(i);
				Call(call.target, call.method);
			}
		}

		internal static void Call (object target, string method) {
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
		}
	}

	public class Object {
		internal static List<GameObject> live = new List<GameObject>();

		public static T[] FindObjectsOfType<T> () { return live.OfType<T>().Concat(live.SelectMany(g => g.components).OfType<T>()).ToArray(); }
	}

	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject (string name) { this.name = name; live.Add(this); }

		public static GameObject Find (string name) { return live.Find(g => g.name == name); }

		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A message that no component handles does nothing here; Unity's default logs an error.
		/// </summary>
		public void SendMessage (string methodName) {
			foreach (Component component in components.ToArray()) Engine.Call(component, methodName);
		}
	}

	public class Transform {
		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;

		public Vector3 localPosition {
			get { return parent == null ? position : position - parent.position; }
			set { position = parent == null ? value : parent.position + value; }
		}

		// Read back in 0 to 360, as Unity's are.
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }

		public Quaternion rotation { get { return new Quaternion { eulerAngles = angles }; } }

		public void Rotate (Vector3 euler) { eulerAngles = angles + euler; }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		// Kept in order of due time.
		public void Invoke (string methodName, float time) {
			float due = Engine.time + time;
			Engine.invokes.Insert(Engine.invokes.Count(x => x.due <= due), (due, this, methodName));
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// This gives the first camera found, with no MainCamera tag check, unlike Unity.
		/// </summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(); } }

		// Orthographic, centred on the camera; screen y grows upward.
		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3((d.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width, (d.y / (2 * orthographicSize) + 0.5f) * Screen.height, d.z);
		}
	}

	public class Material { public Color color = new Color(1, 1, 1); }

	public class Renderer : Component { public Material material = new Material(); }

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		/// <summary>
		/// No clip is needed, and isPlaying never clears; in Unity it goes false when the clip
		/// ends.
		/// </summary>
		public void Play () { isPlaying = enabled; }
	}

	public class CircleCollider2D : Behaviour { }

	public class GUIStyleState { public Color textColor; }

	public class GUIStyle {
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();

		public GUIStyle () { }
		public GUIStyle (GUIStyle other) { alignment = other.alignment; fontSize = other.fontSize; normal.textColor = other.normal.textColor; }

		/// <summary>
		/// This is a fixed estimate, where Unity measures the font: 10 characters at size 20 give
		/// 120 by 24.
		/// </summary>
		public Vector2 CalcSize (GUIContent content) { return new Vector2 { x = content.text.Length * fontSize * 0.6f, y = fontSize * 1.2f }; }
	}

	public class GUIContent {
		public string text;

		public GUIContent (string text) { this.text = text; }
	}

	public class GUISkin { public GUIStyle label = new GUIStyle(); }

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		// The last label drawn.
		public static (string text, Rect rect, int fontSize) drawn;

		/// <summary>
		/// Nothing is drawn; the label is only recorded, unlike Unity.
		/// </summary>
		public static void Label (Rect rect, string text, GUIStyle style) { drawn = (text, rect, style.fontSize); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene () { return active; }

		// Scenes are not written: the new one comes up empty.
		public static void LoadScene (string sceneName) {
			active.name = sceneName;
			Object.live.Clear();
			Engine.invokes.Clear();
			Debug.Log("Scene " + sceneName + " loaded at " + Engine.time.ToString("0.0") + " s");
		}
	}
}
