// Stand-in for the engine's scene objects: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
// Only what src/ calls, plus the lifecycle the Engine hooks drive (Awake, OnEnable, OnDisable; Start and Update in Engine.Step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661 // == and != as the engine's; Equals stays the reference's
namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		// At the end of the frame.
		public static void Destroy(Object obj)
		{
			if ((object)obj != null)
				Engine.destroyQueue.Add(obj);
		}

		internal virtual void DestroyNow()
		{
			destroyed = true;
		}

		// A deep copy of the object, its children and components with their field values, as a scene root.
		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if ((object)go == null && (object)comp == null)
				return (Object)original.MemberwiseClone();
			Dictionary<Object, Object> map;
			GameObject copy = GameObject.Copy(go ?? comp.gameObject, out map);
			copy.Sync();
			return map[original];
		}
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool isPrefab;
		internal bool dying;
		bool _activeSelf = true;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool isRoot)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (isRoot)
				Engine.Roots.Add(this);
		}

		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!_activeSelf || destroyed || dying)
					return false;
				Transform parent = transform.parent;
				return (object)parent != null ? parent.gameObject.activeInHierarchy : !isPrefab;
			}
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value)
				return;
			_activeSelf = value;
			Sync();
		}

		// Brings the lifecycle of this subtree up to date with its activity.
		internal void Sync()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is Behaviour)
					((Behaviour)c).Sync();
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Sync();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.type) == null)
					AddComponent(req.type);
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour)
				((Behaviour)c).Sync();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Self included, depth first, active objects only.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)c);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found);
		}

		// Active objects only: "/A/B" from a root, "A/B" a path ending anywhere, "A" any name.
		public static GameObject Find(string path)
		{
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject root in Engine.Roots.ToArray())
			{
				foreach (Transform t in root.GetComponentsInChildren<Transform>())
				{
					if (t.gameObject.EndsWith(parts, path.StartsWith("/")))
						return t.gameObject;
				}
			}
			return null;
		}

		bool EndsWith(string[] parts, bool fromRoot)
		{
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
			{
				if ((object)t == null || t.name != parts[i])
					return false;
			}
			return !fromRoot || (object)t == null;
		}

		internal override void DestroyNow()
		{
			if (destroyed)
				return;
			dying = true;
			Sync();
			transform.Detach();
			MarkDestroyed();
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform child in transform.children)
				child.gameObject.MarkDestroyed();
		}

		// A copy of the tree, a scene root with no lifecycle run yet; map takes each original to its copy.
		internal static GameObject Copy(GameObject original, out Dictionary<Object, Object> map)
		{
			map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component)
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name, (object)parent == null);
			go._activeSelf = original._activeSelf;
			map[original] = go;
			map[original.transform] = go.transform;
			go.transform.SetParentLocal(parent);
			foreach (Component c in original.components)
			{
				if (ReferenceEquals(c, original.transform))
					continue;
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in original.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Public and private instance fields; references into the copied tree go to the copies; delegates are not copied.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Transform)
			{
				to.transform.localPosition = from.transform.localPosition;
				to.transform.localScale = from.transform.localScale;
				return;
			}
			if (from is Behaviour)
				((Behaviour)to).enabledField = ((Behaviour)from).enabledField;
			for (Type type = from.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType))
						f.SetValue(to, MapValue(f.GetValue(from), map));
				}
			}
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object)
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			Array array = value as Array;
			if (array != null && array.Rank == 1)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(MapValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
					copy.Add(MapValue(item, map));
				return copy;
			}
			return value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		internal override void DestroyNow()
		{
			if (destroyed || this is Transform)
				return;
			if (this is Behaviour)
			{
				((Behaviour)this).enabled = false;
				Engine.StopCoroutines((Behaviour)this);
			}
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		// Keeps localPosition; null makes the object a scene root.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (ReferenceEquals(value, _parent))
					return;
				Detach();
				SetParentLocal(value);
				if ((object)value == null && !gameObject.isPrefab && !gameObject.destroyed)
					Engine.Roots.Add(gameObject);
				gameObject.Sync();
			}
		}

		internal void SetParentLocal(Transform parent)
		{
			_parent = parent;
			if ((object)parent != null)
				parent.children.Add(this);
		}

		// Out of its parent, or out of the roots.
		internal void Detach()
		{
			if ((object)_parent != null)
				_parent.children.Remove(this);
			else
				Engine.Roots.Remove(gameObject);
			_parent = null;
		}

		// World position: the parent's position plus localPosition (scale is not composed).
		public Vector3 position
		{
			get { return (object)_parent != null ? _parent.position + localPosition : localPosition; }
			set { localPosition = (object)_parent != null ? value - _parent.position : value; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// A child by name, or a path of names below this one; inactive objects included.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if ((object)t == null)
					return null;
			}
			return t;
		}

		// Over a snapshot of the children.
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal bool awoken;
		internal bool live;
		internal bool started;

		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField == value)
					return;
				enabledField = value;
				Sync();
			}
		}

		// Awake once when the object is first active in hierarchy; OnEnable or OnDisable as it goes live or not.
		internal void Sync()
		{
			if (destroyed)
				return;
			bool active = gameObject.activeInHierarchy;
			if (active && !Engine.Loading)
			{
				if (!awoken)
				{
					awoken = true;
					Engine.Send(this, "Awake");
				}
				if (enabledField && !live && gameObject.activeInHierarchy && !destroyed)
				{
					live = true;
					Engine.Send(this, "OnEnable");
				}
			}
			if (!active)
				Engine.StopCoroutines(this);
			if (live && (!active || !enabledField))
			{
				live = false;
				Engine.Send(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Runs at once up to the first yield; refused, as in the engine, while the object is inactive.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(routine, this);
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this);
		}
	}
}
