namespace common.util
{
	public static class ArrayUtil
	{
		/// <summary>A random element of the array.</summary>
		public static T Rand<T>(T[] array)
		{
			return array[UnityEngine.Random.Range(0, array.Length)];
		}
	}
}
