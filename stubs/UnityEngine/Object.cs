// Stand-in for the Unity engine (UnityEngine): objects, components and the scene, only the members
// that src/ and the example call. No engine runs here; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		// As in the engine, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (Dead(a) && Dead(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here, and its components are copied field by field;
			// Unity also clones a component passed alone, along with its object's children.
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
			copy.SetActive(false);
			foreach (var c in from.components.Where(c => !(c is Transform)))
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				k.awoken = k.started = false;
				copy.components.Add(k);
			}
			copy.transform.localScale = from.transform.localScale;
			copy.transform.position = from.transform.position;
			copy.SetActive(true);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored.
			var copy = (GameObject)Instantiate(original);
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object o)
		{
			if (o is GameObject g)
			{
				// Removed at once; Unity delays destruction until after the current Update loop.
				Scene.objects.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			o.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }

		public static Object FindObjectOfType(Type type)
		{
			return Scene.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		// Awake runs when the object is first active with the component on it.
		public void SetActive(bool value)
		{
			activeSelf = value;
			foreach (var c in components.ToArray()) Scene.Awake(c);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			components.Add(c);
			Scene.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Scene.objects.Where(g => g.activeSelf && g.tag == tag).ToArray(); }
		public static GameObject Find(string name) { return Scene.objects.FirstOrDefault(g => g.activeSelf && g.name == name); }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		// Runs the named IEnumerator method up to its first yield; the frame loop resumes it.
		public void StartCoroutine(string methodName)
		{
			Scene.StartCoroutine(this, (System.Collections.IEnumerator)Scene.Call(this, methodName));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		Vector3 parentPosition { get { return parentTransform == null ? Vector3.zero : parentTransform.position; } }
		public Vector3 position { get { return parentPosition + localPosition; } set { localPosition = value - parentPosition; } }

		// The world position stays where it was.
		public Transform parent
		{
			get { return parentTransform; }
			set { var p = position; parentTransform = value; position = p; }
		}
	}

	public sealed class SerializeField : Attribute { }
}
