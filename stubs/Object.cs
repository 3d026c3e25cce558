// A plain stand-in for the Unity engine: the scene's objects and components, not the engine itself.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private static int lastId;
		private int id = ++lastId;

		public int GetInstanceID() { return id; }

		// The object leaves the scene at once.
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}

		// Clones the original's GameObject with its components, puts the clone at the position
		// and returns the clone's counterpart of the original.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			GameObject copy = new GameObject();
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			if (part == null) { return copy; }
			return copy.components[source.components.IndexOf(part)];
		}
	}

	public class GameObject : Object
	{
		// The objects in the scene, in the order they were made.
		public static List<GameObject> scene = new List<GameObject>();

		internal List<Component> components = new List<Component>();

		public GameObject()
		{
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T) { return (T)c; }
			}
			return null;
		}

		// Calls the named method on each component that has one, private or not.
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) { m.Invoke(c, null); }
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Camera : Component
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		// Each renderer keeps a material of its own.
		internal override Component Clone()
		{
			Renderer clone = (Renderer)base.Clone();
			clone.material = new Material(material);
			return clone;
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;

		// The force acts over one fixed physics step.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * (0.02f / mass);
		}
	}

	// A sphere around its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class RequireComponent : System.Attribute
	{
		public RequireComponent(System.Type requiredComponent)
		{
		}
	}
}
