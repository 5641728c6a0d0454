namespace common.util
{
	/// <summary>
	/// The live instance of T: registered by its OnEnable, cleared by its OnDisable (or gone when destroyed).
	/// </summary>
	public static class Singleton<T>
	{
		private static T instance;

		public static T Instance
		{
			get { return Gone() ? default(T) : instance; }
		}

		/// <returns>false if another instance is registered (the caller is a duplicate).</returns>
		public static bool OnEnable(T obj)
		{
			if (!Gone() && !ReferenceEquals(instance, obj))
				return false;
			instance = obj;
			return true;
		}

		/// <returns>true if obj was the registered instance.</returns>
		public static bool OnDisable(T obj)
		{
			if (instance == null || !ReferenceEquals(instance, obj))
				return false;
			instance = default(T);
			return true;
		}

		// a destroyed UnityEngine.Object is gone, as Unity's == null says
		private static bool Gone()
		{
			return instance == null || (instance is UnityEngine.Object && (instance as UnityEngine.Object) == null);
		}
	}
}
