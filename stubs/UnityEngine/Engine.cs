// Stand-in for the Unity engine (UnityEngine): camera, raycast, rendering, sound, input, levels,
// save and resources, only the members that src/ and the example call. Nothing is drawn or played:
// a sound, a level load and an Android call print one line. See README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	// Nothing is drawn, so no rotation is kept.
	public struct Quaternion
	{
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main
		{
			get { var g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
		}

		// One screen pixel is one world unit; the ray goes along +z from the camera's z.
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), new Vector3(0, 0, 1)); }
	}

	public class BoxCollider : Component { }

	public static class Physics
	{
		// The nearest active box (position ± localScale/2 in x and y) ahead of the ray.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (var g in Scene.objects.Where(g => g.activeSelf && g.GetComponent<BoxCollider>() != null))
			{
				Vector3 p = g.transform.position, s = g.transform.localScale;
				float distance = p.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - p.x) <= s.x / 2 && Math.Abs(ray.origin.y - p.y) <= s.y / 2
					&& distance >= 0 && distance <= maxDistance && distance < best)
				{
					best = distance;
					hit.transform = g.transform;
				}
			}
			return best < float.MaxValue;
		}
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Material(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		Material shown;
		/// <summary>
		/// Returns the stored material itself. Unity's renderer.material instead hands out a copy
		/// for each renderer, whose name gains " (Instance)".
		/// </summary>
		public Material material { get { return shown ?? (shown = new Material("Default-Material")); } set { shown = value; } }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public enum KeyCode { Escape, Menu, Home }

	public static class Screen
	{
		/// <summary>
		/// Settable here, and the example's screen command sets it; in Unity, Screen.width and
		/// Screen.height are read-only.
		/// </summary>
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public static class Input
	{
		internal static bool down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 can read true here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		internal static void Clear() { down = up = false; keys.Clear(); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";

		// Every object not kept by DontDestroyOnLoad goes; the example builds the new level.
		public static void LoadLevel(string name)
		{
			// The old objects are destroyed at once, inside the call; in Unity the level load
			// completes only after the current frame.
			foreach (var g in Scene.objects.ToArray())
				if (!g.kept) Object.Destroy(g);
			loadedLevelName = name;
			Scene.Loads++;
			Console.WriteLine("level " + name);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are held in memory only and go when the process ends, and only ints exist;
		/// Unity's PlayerPrefs persist and also store floats and strings.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources
	{
		// The file at path, any extension, in the Resources folder beside the build.
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			var name = Path.GetFileName(path);
			var file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			switch (file == null ? null : Path.GetExtension(file))
			{
			case ".mat":
				return new Material(name);
			case ".prefab":
				var prefab = new GameObject(name);
				prefab.SetActive(false);
				prefab.AddComponent<Renderer>();
				return prefab;
			default:
				return null;
			}
		}
	}

	public class AndroidJavaObject { }

	// No Java runs here: a static call prints "android CLASS.METHOD".
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		/// <summary>
		/// Ignores the field name and returns a new T, whereas Unity reads the Java static field.
		/// </summary>
		public T GetStatic<T>(string fieldName) where T : new() { return new T(); }
		public void CallStatic(string methodName, params object[] args) { Console.WriteLine("android " + className + "." + methodName); }
	}
}
