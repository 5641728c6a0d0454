using UnityEngine;

namespace common.util
{
	public static class TransformUtil
	{
		/// <summary>The first T on the transform or one of its parents, or null.</summary>
		public static T FindComponentUpward<T>(Transform transform) where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T component = t.GetComponent<T>();
				if (component != null)
					return component;
			}
			return null;
		}
	}
}
