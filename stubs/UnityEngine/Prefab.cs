// Stand-in for the Unity engine: prefab assets. In the stand-in's bundle format a prefab is a ".prefab" entry of
// JSON: {"name": "...", "components": [{"type": "<type's full name>", "<field or property>": value ...}],
// "children": [<prefab> ...]}. A value is a number, string, bool or enum name, a list, or an object: a
// [Serializable] class, or an asset (a Material, a ScriptableObject) made blank with its "name" and fields.
// A prefab is no part of the scene: nothing of it runs; Instantiate makes the live copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	static class Prefab
	{
		internal static GameObject FromJson(byte[] bytes)
		{
			using (JsonDocument doc = JsonDocument.Parse(bytes))
				return Build(doc.RootElement, null);
		}

		// Outside the scene (the player loop doesn't hold it), so its components get no Awake.
		static GameObject Build(JsonElement e, Transform parent)
		{
			GameObject go = new GameObject(e.GetProperty("name").GetString(), false);
			if (parent != null)
				go.transform.SetParentSilently(parent);
			JsonElement list;
			if (e.TryGetProperty("components", out list))
			{
				foreach (JsonElement c in list.EnumerateArray())
				{
					Type type = FindType(c.GetProperty("type").GetString());
					Component component = type == typeof(Transform) ? go.transform : go.CreateComponent(type);
					SetMembers(component, c);
				}
			}
			if (e.TryGetProperty("children", out list))
			{
				foreach (JsonElement child in list.EnumerateArray())
					Build(child, go.transform);
			}
			return go;
		}

		static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null)
					return t;
			}
			throw new InvalidOperationException("The prefab names a type that is not loaded: " + name);
		}

		static void SetMembers(object target, JsonElement e)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				if (p.Name == "type")
					continue;
				FieldInfo f = null;
				for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
					f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(target, Value(p.Value, f.FieldType));
					continue;
				}
				PropertyInfo prop = target.GetType().GetProperty(p.Name, BindingFlags.Instance | BindingFlags.Public);
				if (prop == null || !prop.CanWrite)
					throw new InvalidOperationException("The prefab sets " + target.GetType().Name + "." + p.Name + ", which it lacks.");
				prop.SetValue(target, Value(p.Value, prop.PropertyType));
			}
		}

		static object Value(JsonElement e, Type t)
		{
			if (e.ValueKind == JsonValueKind.Null)
				return null;
			if (t == typeof(string))
				return e.GetString();
			if (t.IsEnum)
				return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt32());
			if (t == typeof(bool))
				return e.GetBoolean();
			if (t.IsPrimitive)
				return Convert.ChangeType(e.GetDouble(), t);
			if (t.IsArray)
			{
				Array a = Array.CreateInstance(t.GetElementType(), e.GetArrayLength());
				int i = 0;
				foreach (JsonElement item in e.EnumerateArray())
					a.SetValue(Value(item, t.GetElementType()), i++);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (JsonElement item in e.EnumerateArray())
					list.Add(Value(item, t.GetGenericArguments()[0]));
				return list;
			}
			object value = Activator.CreateInstance(t, true);
			SetMembers(value, e);
			return value;
		}
	}
}
