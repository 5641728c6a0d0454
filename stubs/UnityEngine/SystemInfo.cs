// Stand-in for the Unity engine: SystemInfo and QualitySettings of a made-up device.
namespace UnityEngine
{
	public static class SystemInfo
	{
		// A fixed made-up id: the same on every run.
		public static string deviceUniqueIdentifier
		{
			get { return "5f2b9c1e7a3d4e6f8091a2b3c4d5e6f708192a3b"; }
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}
}
