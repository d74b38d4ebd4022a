// Stand-in for the Unity engine's objects and components (UnityEngine): only the members the game's
// scripts call, and the few a host needs to build a scene. The loop that drives them is Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static void DontDestroyOnLoad(Object target)
		{
			// A child object marks its root as kept in this stub, unlike Unity, which honours
			// DontDestroyOnLoad only for root objects and warns for others.
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.kept = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied in this stub, and not its children. The clone gets
			// shallow copies of its own components, so their fields still point at the source's
			// arrays and objects. Unity accepts a component too, copies the whole hierarchy and
			// redirects internal references to the copy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
			foreach (Component c in source.components)
				if (!(c is Transform))
					copy.Attach(c.Copy());
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool kept, listed = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		/// <summary>Looks at this object, then its parents.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
					return c;
			}
			return default(T);
		}

		/// <summary>Adds what [RequireComponent] names first; public arrays and lists start empty, as serialised fields do.</summary>
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			foreach (var f in type.GetFields())
				if (f.GetValue(c) == null && (f.FieldType.IsArray || f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
					f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			return Attach(c);
		}
		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) { return Player.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Player.Live().Where(g => g.tag == tag).ToArray(); }

		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Player.Send(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal bool awoken, started;

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale); }
			set { localPosition = parent == null ? value : Vector3.Scale(value - parent.position, Inverse(parent.lossyScale)); }
		}
		public Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>Keeps the world position.</summary>
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove(this);
			parent = p;
			if (p != null)
				p.children.Add(this);
			position = world;
		}

		/// <summary>A 0 scale on one axis (2D scripts set z to 0) gives 0 there and leaves the other axes working.</summary>
		internal static Vector3 Inverse(Vector3 s) { return new Vector3(s.x == 0 ? 0 : 1 / s.x, s.y == 0 ? 0 : 1 / s.y, s.z == 0 ? 0 : 1 / s.z); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
