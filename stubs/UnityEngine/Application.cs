// Stand-in for the Unity engine: Application (paths, platform, level loading, quit) and AsyncOperation.
using System.IO;

namespace UnityEngine
{
	public sealed class Application
	{
		// Folders under PlayerLoop.DataFolder, created when first asked for.
		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string dataPath { get { return Folder("data"); } }

		// Settable by the host.
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isWebPlayer { get { return false; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get; internal set; }

		// Loads at the end of the current frame (at once outside a frame), see PlayerLoop.
		public static void LoadLevel(string name)
		{
			PlayerLoop.LoadLevel(name, null);
		}

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation operation = new AsyncOperation();
			PlayerLoop.LoadLevel(levelName, operation);
			return operation;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
		}

		public static void Quit()
		{
			PlayerLoop.Quit();
		}

		static string Folder(string name)
		{
			string path = Path.Combine(PlayerLoop.DataFolder, name);
			Directory.CreateDirectory(path);
			return path;
		}
	}

	// An operation that finishes later (a level load); a coroutine can wait for it.
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; private set; }

		public float progress
		{
			get { return isDone ? 1f : 0f; }
		}

		internal void Finish()
		{
			isDone = true;
		}
	}
}
