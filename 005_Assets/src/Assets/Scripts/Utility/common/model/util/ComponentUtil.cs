using UnityEngine;

namespace common.util
{
	public static class ComponentUtil
	{
		/// <summary>The GameObject's T, added if it has none.</summary>
		public static T GetComponent<T>(GameObject go) where T : Component
		{
			T component = go.GetComponent<T>();
			if (component == null)
				component = go.AddComponent<T>();
			return component;
		}
	}
}
