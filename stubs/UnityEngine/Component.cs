// Stand-in for the Unity engine: Component, Behaviour and SendMessageOptions.
using System;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	// A part of a GameObject.
	public class Component : Object
	{
		GameObject owner;

		public Component()
		{
			owner = GameObject.constructing;
		}

		internal void AttachTo(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }

		public override string name
		{
			get { return owner == null ? base.name : owner.name; }
			set
			{
				if (owner == null)
					base.name = value;
				else
					owner.name = value;
			}
		}

		public bool CompareTag(string tag)
		{
			return owner.CompareTag(tag);
		}

		// Unity 3's GameObject.active, reached from a component.
		public bool active
		{
			get { return owner.active; }
			set { owner.active = value; }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		// Unity 4 shortcuts.
		public Renderer renderer { get { return owner.renderer; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}
	}

	// A component that can be switched on and off; a MonoBehaviour hears of it (OnEnable/OnDisable).
	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null)
					mb.EnabledChanged();
			}
		}

		internal void SetEnabledSilently(bool value)
		{
			isEnabled = value;
		}
	}
}
