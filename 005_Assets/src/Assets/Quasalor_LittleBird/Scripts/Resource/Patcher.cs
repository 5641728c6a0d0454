/*
 * Downloads files by URL into the persistent data folder (optionally a group subfolder) and
 * records each URL with its local path and version in a map that is saved to a history file.
 * GetFile either reuses a recorded entry whose version is at least the requested one or enqueues a
 * download request. Update starts BeginPatch whenever requests are pending; BeginPatch downloads,
 * writes, records and then saves the history. Reused entries go through DispatchEvent, which
 * re-reads the local file or queues it again if the file is gone. The LoadTexture overloads wrap a
 * UITexture or Material target so the finished file is handed to AsyncTextureLoader, and
 * AddLoadTexture feeds a list loaded one item at a time.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using common.util;
using UnityEngine;
using ProtoBuf;
using RalraVex;

/// <summary>
/// Awake takes texLoader from GetComponent, which relies on this required component being on the
/// same object.
/// </summary>
[RequireComponent (typeof (AsyncTextureLoader))]
public class Patcher : MonoBehaviour
{
	public static readonly string IMG_ROOT = string.Empty;
	public static readonly string BACKGROUND = "background";

	/// <summary>
	/// Root for downloads and the history file, set in Awake; empty until Awake has run.
	/// </summary>
	private string dir;

	[System.Serializable]
	private class PatchQueueEntry
	{
		public readonly string url;
		public readonly PatchListener l;
		public readonly string groupDir;
		/// <summary>
		/// Compared with the recorded PatchInfo version: a download happens only when there is no
		/// record or the record is older.
		/// </summary>
		public float version;

		public PatchQueueEntry (string url, string groupDir, PatchListener l, float version)
		{
			this.url = url;
			this.groupDir = groupDir;
			this.l = l;
			this.version = version;
		}
	}

	/// <summary>
	/// One item for AddLoadTexture; it is also the TexListener given to LoadTexture, so its
	/// callback runs onTextureLoaded, which AddLoadTexture sets to LoadTextureInQueue to start the
	/// next item.
	/// </summary>
	public class LoadTextureInfo : TexListener
	{
		public string url;
		public string groupDir;
		public UITexture tex;
		public Texture defaultTex;
		public bool compress;
		public bool mipmap;
		public Action onTextureLoaded;
		public LoadTextureInfo( string url, string groupDir, UITexture tex, Texture defaultTex, bool compress = false, bool mipmap = false )
		{
			this.url = url;
			this.groupDir = groupDir;
			this.tex = tex;
			this.defaultTex = defaultTex;
			this.compress = compress;
			this.mipmap = mipmap;
		}

		public void OnTextureLoaded(UITexture texture, int width, int height)
		{
			onTextureLoaded.Invoke();
		}
	}

	private class PatchTexListener : PatchListener
	{
		private UITexture tex;
		private Material mat;
		private AsyncTextureLoader texLoader;
		private TexListener l;
		private bool compress;
		private bool mipmap;

		public PatchTexListener (UITexture tex, AsyncTextureLoader texLoader, bool compress, bool mipmap, TexListener l)
		{
			this.tex = tex;
			this.texLoader = texLoader;
			this.compress = compress;
			this.mipmap = mipmap;
			this.l = l;
		}

		public PatchTexListener (Material mat, AsyncTextureLoader texLoader, bool compress, bool mipmap, TexListener l)
		{
			this.mat = mat;
			this.texLoader = texLoader;
			this.compress = compress;
			this.mipmap = mipmap;
			this.l = l;
		}

		void PatchListener.OnPatchComplete (PatchInfo p, WWW www)
		{
			// A failed download gives a PatchInfo with no local path, and an empty URL gives a
			// null one; in both cases the texture listener gets a null texture with zero size.
			if (p != null && p.localPath != null) {
				string url = GetLocalURL (p);

				// A UITexture target wins over a Material; when neither is set, the UITexture path
				// is still taken with a null texture.
				if (tex != null || mat == null)
					texLoader.Add (p.fileName, url, www, tex, compress, mipmap, l);
				else
					texLoader.Add (p.fileName, url, mat, compress, mipmap, l);
			} else if (l != null)
				l.OnTextureLoaded (null, 0, 0);
		}

		void PatchListener.OnPatchProgress (string url, string localPath, WWW www)
		{
		}
	}

	private Queue<PatchQueueEntry> queue = new Queue<PatchQueueEntry> ();
	/// <summary>
	/// Keyed by source URL; LoadHistory replaces it and SaveHistory writes it.
	/// </summary>
	private Dictionary<string, PatchInfo> patchMap = new Dictionary<string, PatchInfo> ();

	public AsyncTextureLoader texLoader;
	public string historyPath = "__ptc__hst__";

	/// <summary>
	/// When true, a failed download is not recorded, so the next GetFile for that URL queues it
	/// again; when false, an entry with no local path is stored.
	/// </summary>
	public bool retryWhenError = true;

	/// <summary>
	/// Set when a save runs and cleared by Update on the next frame, so repeated SaveHistory calls
	/// within one frame do nothing.
	/// </summary>
	private bool saving;
	private string savePath;

	void Awake ()
	{
		// Must be set before LoadHistory, which builds the history path from it.
		dir = Application.persistentDataPath;
		texLoader = GetComponent<AsyncTextureLoader> ();
		DontDestroyOnLoad (gameObject);
		LoadHistory ();
	}

	void Start ()
	{
	}

	private string GetHistoryPath ()
	{
		return StringUtil.CombinePath (dir, historyPath);
	}

	private void LoadHistory ()
	{
		string path = GetHistoryPath ();

		try {
			// Any exception while opening, reading or deserializing is logged, and patchMap keeps
			// its current contents.
			FileStream fs = new FileStream (path, FileMode.OpenOrCreate);
			if (fs != null) {
				byte[] b = new byte[fs.Length];
				fs.Read (b, 0, System.Convert.ToInt32 (fs.Length));
				fs.Close ();

				PatchInfoSerializer serializer = new PatchInfoSerializer ();
				using (MemoryStream ms = new MemoryStream(b)) {
					PatchHistory history = serializer.Deserialize (ms, null, typeof(PatchHistory)) as PatchHistory;
					patchMap = history.PatchMap;
				}
			}
		} catch (System.Exception e) {
			Debug.Log ("exception on patcher when load a file : " + e.Message);
		}
	}

	public bool IsPatchComplete ()
	{
		return queue.Count == 0;
	}

	/// <summary>
	/// Writes nothing while requests are still queued.
	/// </summary>
	public void SaveHistory ()
	{
		if (saving)
			return;
		if (queue.Count > 0)
			return;

		saving = true;
		try {
			PatchHistory history = new PatchHistory ();
			history.patchMap = patchMap;

			PatchInfoSerializer serializer = new PatchInfoSerializer ();

			savePath = GetHistoryPath ();
			// Deleting first keeps OpenOrCreate from leaving trailing bytes of a longer old file.
			if(File.Exists(savePath))
				File.Delete(savePath);

			using (FileStream fs = File.Open(savePath, FileMode.OpenOrCreate)) {
				serializer.Serialize (fs, history);
				fs.Close ();
			} 
		} catch (System.Exception) {
			saving = false;
		}
	}

	/// <summary>
	/// True only when the URL is recorded and its file still exists; IsAccessed, by contrast, only
	/// checks for the record.
	/// </summary>
	public bool IsValid (string url)
	{
		return (GetFile (url) != null);
	}

	public bool IsAccessed (string url)
	{
		PatchInfo info = null;
		return patchMap.TryGetValue (url, out info);
	}

	public PatchInfo GetPatchInfo (string url)
	{
		PatchInfo info = null;
		patchMap.TryGetValue (url, out info);
		return info;
	}

	public FileInfo GetFile (string url)
	{
		PatchInfo info = null;
		if (patchMap.TryGetValue (url, out info)) {
			if (File.Exists (info.localPath))
				return new FileInfo (info.localPath); 
			return null;
		}
		return null;
	}

	public void GetFile (string url, string groupDir, PatchListener l)
	{
		GetFile (url, groupDir, l, 0f);
	}

	/// <summary>
	/// Example: with a record at version 2, a request for version 1 reuses the file and a request
	/// for 3 queues a download. The default overload asks for version 0, so any record is reused.
	/// An empty URL sends a null PatchInfo to the listener.
	/// </summary>
	public void GetFile (string url, string groupDir, PatchListener l, float version)
	{
		if (string.IsNullOrEmpty (url)) {
			DispatchEvent (l, groupDir, null);
		} else {
			if (url.EndsWith ("/"))
				Debug.Log (url);

			PatchInfo info = null;
			if (patchMap.TryGetValue (url, out info)) {
				if (info.version >= version)
					DispatchEvent (l, groupDir, info);
				else {
					lock (queue)
						queue.Enqueue (new PatchQueueEntry (url, groupDir, l, version));
				}
			} else {
				lock (queue)
					queue.Enqueue (new PatchQueueEntry (url, groupDir, l, version));
			}
		}
	}

	public static string GetLocalURL (PatchInfo p)
	{
		return GetLocalURL (p.localPath);
	}

	public static string GetLocalURL (string localPath)
	{
		return localPath.StartsWith ("/") ? "file://" + localPath : "file:///" + localPath;
	}

	public void LoadTexture (string url, string groupDir, bool compress, bool mipmap, TexListener l)
	{
		GetFile (url, groupDir, new PatchTexListener ((UITexture)null, texLoader, compress, mipmap, l));
	}

	public void LoadTexture (string url, string groupDir, UITexture tex, bool compress, bool mipmap, TexListener l = null)
	{
		GetFile (url, groupDir, new PatchTexListener (tex, texLoader, compress, mipmap, l));
	}

	public void LoadTexture (string url, string groupDir, Material mat, bool compress, bool mipmap, TexListener l)
	{
		GetFile (url, groupDir, new PatchTexListener (mat, texLoader, compress, mipmap, l));
	}

	private bool isLoadTexuteInQueue;
	public void RemovePatchInfo (PatchInfo patchInfo)
	{
		patchMap.Remove (patchInfo.fileName);
	}	 

	private List<LoadTextureInfo> textureInfoList = new List<LoadTextureInfo> ();
	public void AddLoadTexture (LoadTextureInfo info0)
	{
		info0.onTextureLoaded = LoadTextureInQueue;
		textureInfoList.Add (info0);
		LoadTextureInQueue ();
	}

	public void AddLoadTexture (List<LoadTextureInfo> textureInfoList0)
	{
		foreach (LoadTextureInfo info1 in textureInfoList0) {
			if (string.IsNullOrEmpty (info1.url))
				continue;
			info1.onTextureLoaded = LoadTextureInQueue;
			textureInfoList.Add (info1);
		}
	}

	/// <summary>
	/// The flag stays set while items remain, so Update stops pulling and each next item starts
	/// from the previous item's texture callback. Once the last item is taken, the flag is cleared
	/// and Update polls again.
	/// </summary>
	public void LoadTextureInQueue ()
	{
		if (textureInfoList.Count > 0) {
			isLoadTexuteInQueue = true;
			LoadTextureInfo info0 = textureInfoList[0];
			textureInfoList.RemoveAt(0);
			if (textureInfoList.Count == 0)
				isLoadTexuteInQueue = false;

			LoadTexture (info0.url, info0.groupDir, info0.tex, info0.compress, info0.mipmap, info0);
			// An empty URL yields no texture, so the default texture is shown.
			if (string.IsNullOrEmpty (info0.url)) {
				info0.tex.mainTexture = info0.defaultTex;
			}
		}
	}
	
	public void ClearTexInfoList ()
	{
		textureInfoList.Clear ();
	}


	/// <summary>
	/// Deletes each recorded local file, then empties the map; a delete error is logged, and the
	/// map is still cleared.
	/// </summary>
	public void Clear ()
	{
		List<string> removeKeys = new List<string> ();
		try {
			foreach (KeyValuePair<string, PatchInfo> p in patchMap) {
				if (p.Value == null)
					continue;
				string localPath = p.Value.localPath;
				if (string.IsNullOrEmpty (localPath))
					continue;
				File.Delete (localPath);
				removeKeys.Add (localPath);
			}
		} catch (Exception e) {
			foreach (string k0 in removeKeys) {
				patchMap.Remove (k0);
			}
			Debug.LogError (e.StackTrace, this);
		}
		patchMap.Clear ();
	}

	public void StopPatch ()
	{
		lock (queue) {
			// 패칭 인큐 클리어.
			queue.Clear ();
		}
	}

	/// <summary>
	/// A recorded entry whose file is missing or empty is dropped and queued again at its recorded
	/// version so BeginPatch can fetch it; otherwise the file is read through a file URL and the
	/// listener gets progress, then completion.
	/// </summary>
	private IEnumerator DispatchEvent0 (PatchListener l, string groupDir, PatchInfo p)
	{
		if (p != null) {
			FileInfo fInfo = GetFile (p.fileName);
			if (fInfo == null || fInfo.Length == 0) {
				RemovePatchInfo (p);
				lock (queue)
					queue.Enqueue (new PatchQueueEntry (p.fileName, groupDir, l, p.version));
			} else {
				string localUrl = GetLocalURL (p);
				WWW www = new WWW (localUrl);
				www.threadPriority = ThreadPriority.High;
				l.OnPatchProgress (p.fileName, p.localPath, www);
				yield return www;
				l.OnPatchComplete (p, www);
			}
		} else {
			l.OnPatchComplete (p, null);
		}
	}

	private void DispatchEvent (PatchListener l, string groupDir, PatchInfo p)
	{
		if (GameConfig.DOWNLOAD_ASSET) {
			if (l != null)
				StartCoroutine (DispatchEvent0 (l, groupDir, p));
		} else {
			if (l != null)
				l.OnPatchComplete (p, null);
		}
	}

	void Update ()
	{
		if (queue.Count > 0)
			StartCoroutine (BeginPatch ());

		if(!isLoadTexuteInQueue)
			LoadTextureInQueue();

		if (saving)
			saving = false;
	}

	/// <summary>
	/// Batch being worked through by BeginPatch; shared by every BeginPatch run.
	/// </summary>
	private Queue<PatchQueueEntry> tempQueue = new Queue<PatchQueueEntry>();
	private IEnumerator BeginPatch ()
	{
		// Moving entries out under the lock lets GetFile keep enqueuing while downloads run.
		lock (queue) {
			foreach (PatchQueueEntry e in queue)
				tempQueue.Enqueue (e);
			queue.Clear ();
		}

		while (tempQueue.Count > 0) {
			PatchQueueEntry entry = tempQueue.Dequeue ();
			
			PatchInfo p = null;
			// An earlier entry in the same batch may already have fetched this URL at a sufficient
			// version; the entry is then skipped with no callback.
			if (!patchMap.TryGetValue (entry.url, out p) || p.version < entry.version) {
				WWW www = new WWW (entry.url);
				if (entry.l != null)
					entry.l.OnPatchProgress (entry.url, null, www);
				yield return www;

				if (string.IsNullOrEmpty (www.error)) {
					string localDir = dir;
					if (!string.IsNullOrEmpty (entry.groupDir)) {
						localDir = StringUtil.CombinePath(dir, entry.groupDir);
					}
					if (!Directory.Exists (localDir)) {
						Directory.CreateDirectory (localDir);
					}

					// Example: a URL ending in "img/a.png" is saved as "a.png"; a URL with no
					// extension gets a GUID name. A file with the same name in the same folder is
					// overwritten.
					string fileName = Path.HasExtension (entry.url) ? Path.GetFileName (entry.url) : Guid.NewGuid ().ToString ();
					string localPath = StringUtil.CombinePath(localDir, fileName);

					File.WriteAllBytes (localPath, www.bytes);
					p = new PatchInfo (entry.url, localPath, entry.version);
					patchMap [entry.url] = p;
				} else {
					p = new PatchInfo (entry.url, null);
					if (!retryWhenError)
						patchMap [entry.url] = p;
				}

				PatchListener listener = entry.l;
				// Without a listener the WWW is disposed here; otherwise the listener receives it.
				if (listener != null)
					listener.OnPatchComplete (p, www);
				else
					www.Dispose ();

				www = null;
			}
		}

		// Runs after the batch; SaveHistory skips the save if new requests arrived meanwhile.
		SaveHistory ();
	}

	/// <summary>
	/// Also empties tempQueue, so a running BeginPatch stops after its current download.
	/// </summary>
	public void ClearQueue ()
	{
		queue.Clear ();
		tempQueue.Clear();
	}

	/// <summary>
	/// Records an existing local file as downloaded, so later GetFile calls at this version or
	/// lower reuse it.
	/// </summary>
	public void AddPatchInfo (string url, string localPath, float version)
	{
		patchMap [url] = new PatchInfo (url, localPath, version);
	}

	/// <summary>
	/// Drops pending requests on scene load; entries already moved to tempQueue still download.
	/// </summary>
	void OnLevelWasLoaded (int level)
	{
		StopPatch ();
	}
}
