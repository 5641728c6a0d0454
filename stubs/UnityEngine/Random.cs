// Stand-in for the Unity engine: Random (UnityEngine.Random), a shared pseudo-random source.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		// min inclusive, max exclusive; min when the range is empty.
		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}

		// Both ends inclusive.
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// In [0, 1], both ends inclusive.
		public static float value
		{
			get { return (float)(rng.Next(0, 0x1000001) / (double)0x1000000); }
		}
	}
}
