// Stand-in only, no engine class: the scene's objects and the frame loop that the engine would run,
// for the example and the tests. Frame(): Time.time advances, Start runs once before a behaviour's
// first Update, then Update, then coroutines resume, then the frame's mouse and key presses clear.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Scene
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
		// How many times Application.LoadLevel has run, so that a reload of the same level is seen.
		public static int Loads { get; internal set; }

		internal static object Call(Component c, string method)
		{
			var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(c, null);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken || !c.gameObject.activeSelf) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r)) routines.Add(r);
		}

		// WaitForSeconds waits that long of Time.time; anything else waits one frame.
		static bool Step(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			var wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.gameObject.activeSelf; }

		public static void Frame(float seconds)
		{
			frame++;
			Time.time += seconds;
			var behaviours = objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(b => !b.started))
			{
				if (!Live(b)) continue;
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours)
				if (b.started && Live(b)) Call(b, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.until && !Step(r)) routines.Remove(r);
			}
			Input.Clear();
		}

		public static void Mouse(Vector3 position, bool down)
		{
			Input.mousePosition = position;
			Input.down = down;
			Input.up = !down;
		}

		public static void Key(KeyCode key) { Input.keys.Add(key); }

		public static void Reset()
		{
			foreach (var g in objects.ToArray()) Object.Destroy(g);
			routines.Clear();
			Input.Clear();
			Time.time = 0;
			Screen.width = 960;
			Screen.height = 640;
			PlayerPrefs.DeleteAll();
		}
	}
}
