// Stand-in for the Unity engine: GameObject, a named object of the scene holding a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// The GameObject a component being constructed belongs to (Component's constructor picks it up).
		[ThreadStatic]
		internal static GameObject constructing;

		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool selfActive = true;
		Transform ownTransform;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			ownTransform = (Transform)CreateComponent(typeof(Transform));
			if (register)
				PlayerLoop.Register(this);
		}

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = ownTransform.parent;
				return selfActive && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		// Unity 3's name for activeInHierarchy / SetActive.
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (selfActive == value)
				return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (was == activeInHierarchy || destroyed)
				return;
			if (value)
				OnActivated();
			else
				OnDeactivated();
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		// Awake and OnEnable run at once when the object is active. Components it requires are added first.
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (required.m_Type0 != null && !components.Exists(x => required.m_Type0.IsInstanceOfType(x) && !x.destroyed))
					AddComponent(required.m_Type0);
			}
			Component c = CreateComponent(componentType);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy)
				mb.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		// Searches this object and its children, active ones only.
		public T GetComponentInChildren<T>()
		{
			if (!activeInHierarchy)
				return default(T);
			T found = GetComponent<T>();
			if (found != null)
				return found;
			foreach (Transform child in ownTransform.children)
			{
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(list, includeInactive);
			return list.ToArray();
		}

		void CollectInChildren<T>(List<T> list, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					list.Add((T)(object)c);
			}
			foreach (Transform child in ownTransform.children)
				child.gameObject.CollectInChildren(list, includeInactive);
		}

		// Unity 4 shortcuts to the components of these kinds.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// An active object by name, or by path "a/b" (a leading '/' asks for a root object).
		public static GameObject Find(string name)
		{
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (go.name != first || !go.activeInHierarchy)
					continue;
				if (name.StartsWith("/") && go.ownTransform.parent != null)
					continue;
				if (slash < 0)
					return go;
				Transform t = go.ownTransform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		// Calls the named method (public or private, with 0 or 1 argument) on every MonoBehaviour of this object.
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!", this);
		}

		bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool found = false;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					found |= mb.CallMessage(methodName, value);
			}
			return found;
		}

		internal Component CreateComponent(Type type)
		{
			GameObject outer = constructing;
			constructing = this;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				c.AttachTo(this);
				components.Add(c);
				return c;
			}
			finally
			{
				constructing = outer;
			}
		}

		internal void SetActiveSilently(bool value)
		{
			selfActive = value;
		}

		// This object became active in the hierarchy: Awake (first time) and OnEnable down the active children.
		internal void OnActivated()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && !destroyed && activeInHierarchy)
					mb.Activate();
			}
			foreach (Transform child in ownTransform.children.ToArray())
			{
				if (child.gameObject.selfActive)
					child.gameObject.OnActivated();
			}
		}

		// This object became inactive: OnDisable down the children that were active; their coroutines stop.
		internal void OnDeactivated()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					mb.Deactivate();
			}
			foreach (Transform child in ownTransform.children.ToArray())
			{
				if (child.gameObject.selfActive)
					child.gameObject.OnDeactivated();
			}
		}
	}
}
