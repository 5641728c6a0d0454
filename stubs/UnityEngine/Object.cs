// Stand-in for the Unity engine: Object, the base of everything the engine holds, and HideFlags.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSave = 4,
		NotEditable = 8,
	}

	public class Object
	{
		static int lastInstanceID;

		int instanceID = ++lastInstanceID;
		string objectName = "";
		// Set once the object is destroyed: from then on it compares equal to null, as in Unity.
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID()
		{
			return instanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.destroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a);
			bool bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		// A copy: of a GameObject or Component, the whole GameObject with its children and components.
		public static Object Instantiate(Object original)
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp != null)
				go = comp.gameObject;
			if (go == null)
			{
				Object copy = (Object)original.MemberwiseClone();
				copy.instanceID = ++lastInstanceID;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Cloner.CloneHierarchy(go, map);
			return comp != null ? map[comp] : clone;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : copy is Component ? ((Component)copy).transform : null;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			PlayerLoop.QueueDestroy(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
				return;
			PlayerLoop.DestroyNow(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		// Keeps the object (for a Component or a child: its root GameObject) through level loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (target is Component)
				go = ((Component)target).gameObject;
			if (go == null)
				return;
			go.transform.rootTransform.gameObject.keepOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in PlayerLoop.LiveObjects())
			{
				if (type.IsInstanceOfType(go))
					return go;
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c) && !c.destroyed)
						return c;
				}
			}
			return null;
		}
	}

	// Instantiate's copy of a hierarchy: new GameObjects and components, their serialized fields copied, and
	// references to objects inside the copied hierarchy sent to the copies.
	static class Cloner
	{
		internal static GameObject CloneHierarchy(GameObject root, Dictionary<Object, Object> map)
		{
			List<GameObject> originals = new List<GameObject>();
			Collect(root.transform, originals);
			// The objects and their (blank) components first, so that every reference can be mapped.
			foreach (GameObject go in originals)
			{
				GameObject copy = new GameObject(go.name, false);
				copy.tag = go.tag;
				copy.layer = go.layer;
				copy.hideFlags = go.hideFlags;
				copy.SetActiveSilently(go.activeSelf);
				map[go] = copy;
				map[go.transform] = copy.transform;
				foreach (Component c in go.components)
				{
					if (c is Transform || c.destroyed)
						continue;
					map[c] = copy.CreateComponent(c.GetType());
				}
			}
			foreach (GameObject go in originals)
			{
				GameObject copy = (GameObject)map[go];
				Transform t = go.transform;
				Transform ct = copy.transform;
				if (go != root)
					ct.SetParentSilently((Transform)map[t.parent]);
				ct.localPosition = t.localPosition;
				ct.localRotation = t.localRotation;
				ct.localScale = t.localScale;
				foreach (Component c in go.components)
				{
					if (c is Transform || c.destroyed)
						continue;
					Component cc = (Component)map[c];
					if (c is Behaviour)
						((Behaviour)cc).SetEnabledSilently(((Behaviour)c).enabled);
					CopyFields(c, cc, map);
				}
			}
			GameObject clone = (GameObject)map[root];
			clone.name = root.name + "(Clone)";
			foreach (GameObject go in originals)
				PlayerLoop.Register((GameObject)map[go]);
			clone.OnActivated();
			return clone;
		}

		static void Collect(Transform t, List<GameObject> list)
		{
			list.Add(t.gameObject);
			foreach (Transform child in t.children)
				Collect(child, list);
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != null && type != typeof(object); type = type.BaseType)
			{
				// The engine's own bookkeeping (names, the GameObject, enabled) is set up by the copy itself.
				if (type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
					break;
				bool engineType = type.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engineType && !IsSerialized(f))
						continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map, engineType, 0));
				}
			}
		}

		// The fields Unity serializes: public or [SerializeField], not static, readonly or [NonSerialized], of a type
		// Unity can store.
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
				return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
				return false;
			return IsSerializableType(f.FieldType);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializableType(t.GetGenericArguments()[0]);
			if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract || t.IsGenericType)
				return false;
			if (t.Assembly == typeof(object).Assembly)
				return false;
			return t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, bool shallow, int depth)
		{
			if (value == null)
				return null;
			if (value is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)value, out mapped) ? mapped : value;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || depth > 7)
				return value;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
					copy.SetValue(CopyValue(a.GetValue(i), map, shallow, depth + 1), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
					list.Add(CopyValue(item, map, shallow, depth + 1));
				return list;
			}
			if (shallow || t.IsValueType || !IsSerializableType(t))
				return value;
			object inner = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(value, inner, map);
			return inner;
		}
	}
}
