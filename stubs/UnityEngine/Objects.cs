// A plain stand-in for Unity's objects and components, not Unity: written from the game's calls to them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Dead => destroyed;
		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.Dead; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static GameObject Instantiate(GameObject original) { return original.Copy(); }
		public static void Destroy(Object obj, float t = 0) { Player.Destroy(obj, t); }
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is taken as a tag, unlike Unity, which throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Player.Send(c, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject o in Player.objects)
				if (o.tag == tag && o.activeInHierarchy) return o;
			return null;
		}

		// Instantiate: the copy's fields that pointed into this hierarchy point into the copy.
		internal GameObject Copy()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(this, null, map);
			foreach (Object c in map.Values)
				for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
			// Awake reaches every copied script at once, even on an inactive copy, unlike Unity,
			// which waits until the object becomes active.
			foreach (Object c in map.Values)
				if (c is Component k) Player.Send(k, "Awake");
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The copy keeps the source's name, unlike Unity, which appends (Clone).
			GameObject go = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			go.components.Clear();
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component k = c.Clone(go);
				go.components.Add(k);
				map[c] = k;
			}
			go.transform = (Transform)map[source.transform];
			go.transform.parent = parent;
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public new string name => gameObject.name;
		internal override bool Dead => destroyed || gameObject.destroyed;

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// right and up are plain fields: setting one turns nothing and leaves the other as it was,
		/// unlike Unity, where both follow the rotation.
		/// </summary>
		public Vector3 right = Vector3.right;
		public Vector3 up = Vector3.up;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		// A child's world position is its parent's, offset by its local position times the parent's scale.
		public Vector3 position
		{
			get
			{
				if (parent == null) return localPosition;
				Vector3 p = parent.position, s = parent.localScale;
				return new Vector3(p.x + localPosition.x * s.x, p.y + localPosition.y * s.y, p.z + localPosition.z * s.z);
			}
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 p = parent.position, s = parent.localScale;
				localPosition = new Vector3((value.x - p.x) / s.x, (value.y - p.y) / s.y, (value.z - p.z) / s.z);
			}
		}

		public void Translate(Vector3 move) { position = position + move; }

		internal override Component Clone(GameObject owner)
		{
			Transform t = (Transform)base.Clone(owner);
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}
}
