// Stand-in for the Unity engine: Screen and SleepTimeout. There is no display: the size is a setting
// (960x640 unless the host sets it).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}
}
