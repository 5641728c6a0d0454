/*
 * Downloads map data files and per-platform asset bundles into the persistent data folder and
 * counts how many were saved. StartDownload launches one coroutine per file. Each coroutine saves
 * its bytes through SaveFile, which bumps a shared counter, and CompleteDownLoadCheck compares
 * that counter with the expected total. Start must run first, since it sets the folder SaveFile
 * writes into.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class FileDownLoadBehaviour : MonoBehaviour {
	private string saveDirectory;
	/// <summary>
	/// Counts files written since the last StartDownload; failed downloads never add to it.
	/// </summary>
	private int cntFiles = 0;

	void Start () {
		saveDirectory = Application.persistentDataPath + "/";
	}

	/// <summary>
	/// This only checks for the first map file, so a download that stopped partway still reports
	/// true.
	/// </summary>
	public bool DownLoadFileCheck()
	{
		return File.Exists(Application.persistentDataPath + "/map - 0.dat");
	}

	/// <summary>
	/// 20 is the total StartDownload launches: 11 numbered maps plus the Fever map make 12, and
	/// each platform branch adds 8 bundles. Any failed file keeps this false.
	/// </summary>
	public bool CompleteDownLoadCheck()
	{
		return cntFiles >= 20;
	}

	public void StartDownload()
	{
		// The coroutines run concurrently and finish in any order, so only the count tracks
		// completion.
		cntFiles = 0;

		for (int i = 0; i < 11; i++) {
			StartCoroutine (Do ("https://files.example/map%20-%20" + i + ".dat", "map - " + i + ".dat"));
		}
		
		StartCoroutine (Do ("https://files.example/map%20-%20Fever.dat", "map - Fever.dat"));

		// Android and iPhone use their own folders. Every other platform, including the editor,
		// uses the PC folder.
		if (Application.platform == RuntimePlatform.Android) {
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/BackgroudPacking.unity3d", "BackgroudPacking.unity3d" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/MiddlegroudPacking.unity3d", "MiddlegroudPacking.unity3d" ) );

			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/char/Brown0", "Brown0" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/char/Brown4", "Brown4" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/char/Cony1", "Cony1" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/char/James2", "James2" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/char/Moon3", "Moon3" ) );

			StartCoroutine( DownloadAssetBundle( "https://files.example/Android/pet/Pet0", "Pet0" ) );
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/BackgroudPacking.unity3d", "BackgroudPacking.unity3d" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/MiddlegroudPacking.unity3d", "MiddlegroudPacking.unity3d" ) );

			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/char/Brown0", "Brown0" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/char/Brown4", "Brown4" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/char/Cony1", "Cony1" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/char/James2", "James2" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/char/Moon3", "Moon3" ) );

			StartCoroutine( DownloadAssetBundle( "https://files.example/Iphone/pet/Pet0", "Pet0" ) );
		}
		else{
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/BackgroudPacking.unity3d", "BackgroudPacking.unity3d" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/MiddlegroudPacking.unity3d", "MiddlegroudPacking.unity3d" ) );
			
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/char/Brown0", "Brown0" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/char/Brown4", "Brown4" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/char/Cony1", "Cony1" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/char/James2", "James2" ) );
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/char/Moon3", "Moon3" ) );
			
			StartCoroutine( DownloadAssetBundle( "https://files.example/PC/pet/Pet0", "Pet0" ) );
		}
	}

	/// <summary>
	/// Nothing is logged or counted for a failed map download.
	/// </summary>
	IEnumerator Do(string path, string name) { 
		WWW www = new WWW(path);
		yield return www;
		
		if (www.isDone && www.error == null) {
			SaveFile (www.bytes, name);
			www.Dispose ();
		}
	}

	IEnumerator DownloadAssetBundle(string path, string name) { 
		WWW www = new WWW(path);
		yield return www;
		
		// The response is saved as raw bytes, then the loaded bundle is unloaded with its assets.
		if (www.isDone && www.error == null) {
			SaveFile (www.bytes, name);
			www.assetBundle.Unload(true);
			www.Dispose ();
		}
		else {
			Debug.Log(name + " Fail");
		}
	}

	public void SaveFile(byte[] byteData, string file)
	{
		Debug.Log(saveDirectory + file);

		// FileMode.Create overwrites any existing file of the same name.
		FileStream fs  = new FileStream(saveDirectory + file, FileMode.Create);
		fs.Seek(0, SeekOrigin.Begin);
		fs.Write(byteData, 0, byteData.Length); 
		fs.Close ();

		cntFiles++;
	}
}
