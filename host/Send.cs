// The typed `send` line's object and argument: a path whose parts may end in #n (the n-th active child of that
// name, from 0, in the order the grid made its cells), and the argument converted to the type the receiving
// method takes (bool, number, enum; an object parameter gets a number or bool when the text is one; in a text, \n
// is a line end, as typed into a UIInput).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Send
{
	public static GameObject Find(string path)
	{
		if (path.IndexOf('#') < 0)
			return GameObject.Find(path);
		string[] parts = path.TrimStart('/').Split('/');
		GameObject go = GameObject.Find((path.StartsWith("/") ? "/" : "") + parts[0]);
		for (int i = 1; i < parts.Length && go != null; i++)
		{
			string name = parts[i];
			int n = 0;
			int hash = name.LastIndexOf('#');
			if (hash >= 0)
			{
				n = int.Parse(name.Substring(hash + 1));
				name = name.Substring(0, hash);
			}
			Transform t = go.transform;
			go = null;
			for (int c = 0; c < t.childCount && go == null; c++)
			{
				GameObject child = t.GetChild(c).gameObject;
				if (child.name == name && child.activeInHierarchy && n-- == 0)
					go = child;
			}
		}
		return go;
	}

	public static object Arg(GameObject go, string method, string text)
	{
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] ps = m.GetParameters();
					if (m.Name == method && ps.Length == 1)
						return Convert(ps[0].ParameterType, text);
				}
			}
		}
		return text;
	}

	static object Convert(Type type, string text)
	{
		int i;
		bool b;
		if (type.IsEnum)
			return Enum.Parse(type, text);
		if (type == typeof(object))
			return int.TryParse(text, out i) ? i : bool.TryParse(text, out b) ? b : (object)text;
		if (type.IsPrimitive)
			return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		return text.Replace("\\n", "\n");
	}
}
