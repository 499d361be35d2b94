// Stand-in for the Unity engine, written for this project: objects, their components and copies of
// them. As in Unity, an Object counts as null once it is destroyed.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine
{
	public class SerializeField : System.Attribute
	{
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool Destroyed => destroyed;

		// The copy is live in the world and active, even when the original is an inactive prefab.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copy.Attach(component.Copy());
				}
			}
			return copy;
		}

		// Takes the object, or the component's object, out of the world.
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
			gameObject.destroyed = true;
			Engine.objects.Remove(gameObject);
		}

		public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.Destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		public T GetComponent<T>() where T : Component => (T)components.Find(component => component is T);

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		internal override bool Destroyed => gameObject.Destroyed;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// A copy of the field values, for another object.
		internal virtual Component Copy() => (Component)MemberwiseClone();

		// What the component does in one frame.
		internal virtual void Frame()
		{
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// There is no parenting here, so the local position is the position.
		public Vector3 localPosition { get => position; set => position = value; }
	}
}
