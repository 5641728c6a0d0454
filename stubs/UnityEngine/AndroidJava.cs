// Stand-in for the Unity engine: AndroidJavaObject and AndroidJavaClass. There is no Java VM off Android:
// every call answers its type's default (a blank object where an object is asked for, so that a chain of
// calls such as GameConfig.GetCountry's ends in a default value: a null country, so English).
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className, params object[] args)
		{
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Default<T>();
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return Default<T>();
		}

		static T Default<T>()
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject("");
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(className)
		{
		}
	}
}
