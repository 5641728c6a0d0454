/*
 * Downloads and installs game assets from a CDN. StartPatch fetches the platform's
 * download_list.xml, and Download parses it into per-folder entries. Each entry is checked against
 * the patcher's stored records and the local files, and RequestDownload hands the URLs that need
 * fetching to patcher, with this object as the PatchListener. Results come back through
 * OnPatchComplete into DownloadComplete, which records the new version, unzips Sound and Character
 * archives, loads text tables or keeps the intro movie path, and advances progress. sizeMap,
 * folderMap, versionMap, donwloadMap and downloadUrlList are rebuilt by each Download call and
 * read by the later callbacks, so DownloadInitialFile must set the callbacks before a patch
 * starts.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Object = UnityEngine.Object;

/// <summary>
/// パッチマネージャ
/// </summary>
public class PatchManager : MonoBehaviour, PatchListener
{
    #region パッチ情報元URL
    /// <summary>
    /// アセットバージョン
    /// </summary>
	private static readonly string ASSET_VERSION = "1_0_4";
    /// <summary>
    /// CDNアドレス アルファ版
    /// </summary>
	public static readonly string CDN_URL_ALPHA = "https://cdn-alpha.example/downbase/jp-smp/dist/LGCHASER/cdn";
    /// <summary>
    /// CDNアドレス 本番
    /// </summary>
	public static readonly string CDN_URL_REAL = "https://cdn.example/jp-smp/dist/LGCHASER/cdn";
    /// <summary>
    /// CDN設定 リリースと同期
    /// </summary>
    private static readonly bool CDN_REAL = true;
    /// <summary>
    /// 初期ディレクトリ
    /// </summary>
    public static readonly string PATCH_FILE = "download_list.xml";
	public static readonly string ASSET_EXTENTION = ".asset";
	public static readonly string ZIP_EXTENTION = ".zip";
	public static string GetCDNUrl() {
        // Chooses the REAL CDN base only when GameConfig.SERVER equals the one fixed server string
        // written here; any other server value gets the ALPHA base.
        string cdnUrl = GameConfig.SERVER == "http://203.0.113.81:10080" ? CDN_URL_REAL : CDN_URL_ALPHA;
        
        // The base is joined with ASSET_VERSION, so every URL built by GetPlatformUrl sits under
        // the current asset version folder.
        return common.util.StringUtil.CombinePath(cdnUrl, ASSET_VERSION);
    }
    #endregion

    // 構造体DownloadDesc
    private struct DownloadDesc
    {
        public string type, url, local;
        public float ver;
        public int size;
        public DownloadDesc(string type, string url, string local, float ver, int size) {
            this.type = type;
            this.url = url;
            this.local = local;
            this.ver = ver;
            this.size = size;
        }
    }

    // シングルトンインスタンス
    private static PatchManager singleton;
    /// <summary>
    /// Returns the instance held by common.util.Singleton, which Awake registers.
    /// </summary>
    public static PatchManager GetInstance()
    {
        return common.util.Singleton<PatchManager>.Instance;
    }

    /// <summary>
    /// このオブジェクトが生成された際に呼び出されます
    /// </summary>
    private void Awake()
    {
        // Registers this component as the shared instance and keeps its GameObject across scene
        // loads, so a patch started in one scene keeps running and calling back after the scene
        // changes.
        common.util.Singleton<PatchManager>.OnEnable(this);
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// パッチャ
    /// </summary>
    public Patcher patcher;

    /// <summary>
    /// プラットフォーム対応URL
    /// iPhonePlayerの場合は、IPhonePlayerを
    /// それ以外の場合は、Androidを返します
    /// </summary>
    /// <param name="path">ファイルのパス</param>
    /// <returns></returns>
    public string GetPlatformUrl(string path)
    {
		// Builds the CDN base, a slash, a platform folder, a slash and the path. iOS gets its own
		// folder, and every other platform uses the Android folder. Example: on Android,
		// download_list.xml becomes the CDN base followed by Android/download_list.xml.
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		sb.Append(GetCDNUrl()).Append("/");
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			sb.Append(RuntimePlatform.IPhonePlayer.ToString()).Append("/");
		}else{
			sb.Append(RuntimePlatform.Android.ToString()).Append("/");
		}
		sb.Append(path);
		return sb.ToString();
    }

    // アセットバージョン
    private string assetVersion;

    // ダウンロードタイプに対応するURLリスト
    private readonly Dictionary<DownloadType, List<string>> downloads = new Dictionary<DownloadType, List<string>>();

    /// <summary>
    /// ダウンロード対象のファイルを追加
    /// </summary>
    /// <param name="type">ダウンロードタイプ</param>
    /// <param name="urlArray">ダウンロードURL配列</param>
    public void Add(DownloadType type, params string[] urlArray)
    {
        // Skips URLs already queued for the type. A list for that type must already be in
        // downloads, because the dictionary indexer throws KeyNotFoundException for a missing key.
        foreach (var url in urlArray)
            if (!downloads[type].Contains(url))
                downloads[type].Add(url);
    }

    // サウンドファイル読み込み完了
    private System.Action<DownloadType> loadComplete;
    // データダウンロード位置調整
    private System.Action<int, int, float> setProgress;
    // パッチ完了
    private System.Action<int, int, float, bool> downloadComplete;
    // テキストテーブルダウンロード完了
    private System.Action<Dictionary<string, TextAsset>> downloadTextTable;

    // ダウンロード済みファイルサイズ
    private int downloadedSize = 0;

    /// <summary>
    /// Stays true while every fetch needed so far is a text table that the patcher already has a
    /// record for. AddDownloadList then fetches such a table directly instead of queueing it. The
    /// first queued or missing file turns the flag off for the rest of the parse.
    /// </summary>
    private bool loadOnlyLocal = false;

    /// <summary>
    /// パッチチェックの完了を判断
    /// </summary>
    public bool checkPatchDone = false;

    private int totalSize;

    /// <summary>
    /// ゲーム開始前の ファイルデータダウンロードを行います
    /// パッチ時に手動で呼んでください
    /// </summary>
    public void DownloadInitialFile(
        System.Action<int,int,float,bool> downloadComplete0,
        System.Action<DownloadType> loadComplete0,
        System.Action<int, int, float> setProgress0,
        System.Action<Dictionary<string,TextAsset>> downloadTextTable0) {
        // Stores the four callbacks before the coroutine starts, because the later download and
        // load steps invoke them. OnLevelWasLoaded clears three of them on the next scene load and
        // leaves loadComplete in place.
        downloadComplete = downloadComplete0;
        loadComplete = loadComplete0;
        setProgress = setProgress0;
        downloadTextTable = downloadTextTable0;
        StartCoroutine(StartPatch());
    }
    
    /// <summary>
    /// パッチを開始する
    /// </summary>
    public IEnumerator StartPatch () {
        //-------------------------------------
        //パッチファイルのダウンロード
        //-------------------------------------
        // download_list.xml ファイルを取得する
        using ( WWW www = new WWW(GetPlatformUrl(PATCH_FILE)) ) {
            // 優先度を高に指定
            www.threadPriority = ThreadPriority.High;

            // Suspends the coroutine until the request finishes or fails.
            yield return www;

            if (www.error == null)
            {
                string path = GetDownloadListPath();
                // A null error means the list arrived, and Download parses its text straight from
                // memory.
                string text = www.text;
                // ファイルあるいはメモリに保存したテキストを解析します
                Download(text);
            }
            else
            {
                Debug.LogError(www.error);
                // Shows the network-error popup, whose close returns the player to the Booting
                // scene; no patch state has been reset yet at this point.
                HandlingException(www.error);
            }
        }
    }

    #region ファイル定義
    /// <summary>
    /// ディレクトリ情報を含むダウンロードリストのパス
    /// </summary>
    /// <returns></returns>
    public string GetDownloadListPath()
    {
        return common.util.StringUtil.CombinePath(Application.persistentDataPath, PATCH_FILE);
    }
    /// <summary>
    /// Picks the intro movie's extension by platform: iOS gets .mp4 and all others get .wmv, so
    /// "intro" becomes intro.mp4 or intro.wmv.
    /// </summary>
    private string GetMovieFile(string assetName0) {
        string movieFile = assetName0;
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            movieFile += ".mp4";
        } else {
            movieFile += ".wmv";
        }
        return movieFile;
    }
    /// <summary>
    /// ダウンロードしたファイルのサイズ
    /// </summary>
    /// <returns></returns>
    private int GetTotalSize() {
        // Sums the sizes of the files queued in the current Download pass. sizeMap is cleared at
        // the start of each pass, so earlier runs do not count. The sum is the denominator for
        // progress weighting.
        int size = 0;
        foreach (var val in sizeMap.Values)
        {
            size += val;
        }
        return size;
    }

    /// <summary>
    /// Returns .asset whatever the arguments are, so the local per-file paths for the Sound,
    /// Character and TextTable lists are all built as name.asset.
    /// </summary>
    private string GetExtention(string folder, string fileNameWithoutExtention) {
        return ASSET_EXTENTION;
    }
    private string GetDownloadUrl(string folder, string version) {
        string downloadFile, downloadPlatformUrl;
        // Maps an XML folder to one remote file. Initial fetches the intro movie, Sound and
        // Character each fetch one zip named after the folder, and any other folder fetches
        // folder.asset. Example: folder Sound with version 3 gives the platform URL for 3, Sound
        // and Sound.zip joined.
        if (folder == (DownloadType.Initial).ToString()) {
            downloadFile = common.util.StringUtil.CombinePath(version, folder, GetMovieFile("intro"));
            downloadPlatformUrl = GetPlatformUrl(downloadFile);
        } else if (folder == (DownloadType.Sound).ToString() || folder == (DownloadType.Character).ToString()) {
            downloadFile = common.util.StringUtil.CombinePath(version, folder, folder + ZIP_EXTENTION);
            downloadPlatformUrl = GetPlatformUrl(downloadFile);
        } else {
            downloadFile = common.util.StringUtil.CombinePath(version, folder, folder + ASSET_EXTENTION);
            downloadPlatformUrl = GetPlatformUrl(downloadFile);
        }
        return downloadPlatformUrl;
    }
    /// <summary>
    /// ダウンロードリストに追加
    /// </summary>
    /// <param name="versionMap"></param>
    /// <param name="mainaElement"></param>
    /// <param name="version"></param>
    /// <param name="folder"></param>
    /// <param name="ver"></param>
    /// <param name="size"></param>
    /// <param name="download"></param>
    /// <returns></returns>
    private bool AddDownloadList(Dictionary<string, string> versionMap, XElement mainaElement, string version, string folder, float ver, int size, string download) {
        // テキストテーブル
        bool isTextTable = folder == (DownloadType.TextTable).ToString();

        bool hasDownload = false;
        // A URL already queued in this pass is neither checked again nor queued again, and
        // hasDownload stays false.
        if (!downloadUrlList.Contains(download)) {
            RalraVex.PatchInfo patchInfo = patcher.GetPatchInfo(download);
            // A stored record whose file the patcher can no longer return is dropped, so the entry
            // is treated as never downloaded and is fetched again.
            if (patchInfo != null && patcher.GetFile(patchInfo.fileName) == null) {
                patcher.RemovePatchInfo(patchInfo);
                patchInfo = null;
            }

            // Fetch when there is no record, or when the stored version is lower than the listed
            // one (stored 2 against listed 3 fetches; 3 against 3 does not). A TextTable folder is
            // fetched on every patch run.
            hasDownload = patchInfo == null
                || patchInfo.version < ver
                || isTextTable;
            if (hasDownload) {
                // AND-ing keeps loadOnlyLocal true only while every needed fetch so far is a text
                // table with an existing record. Such a table goes straight to patcher.GetFile and
                // never enters downloadUrlList or sizeMap, so it counts toward neither total nor
                // progress. Once any other file is needed, the flag stays false and later tables
                // are queued like the rest.
                loadOnlyLocal &= (isTextTable && patchInfo != null);
                if (loadOnlyLocal) {
                    patcher.GetFile(download, folder, this, ver);
                } else {
                    AddDownload(versionMap, download, version, ver, size);
                }
            }
        }

        // Whether or not a fetch is needed, every child element is listed in donwloadMap under
        // this folder with this folder's version. AddMissingFile, UnZipCharacter, AddSound and
        // AddTextTable iterate these lists later.
        foreach (var element in mainaElement.Elements()) {
            // The child's first node, normally its text content, is used as the file name.
            var fileName = element.FirstNode.ToString();
            if (!donwloadMap.ContainsKey(folder)) {
                donwloadMap.Add(folder, new List<DownloadInfo>());
            }
            donwloadMap[folder].Add(new DownloadInfo(fileName, version));
        }
        return hasDownload;
    }
    /// <summary>
    /// ファイルが足りない場合はダウンロードリストに追加する
    /// </summary>
    /// <param name="versionMap"></param>
    /// <param name="download"></param>
    /// <param name="version"></param>
    /// <param name="folder"></param>
    /// <param name="ver"></param>
    /// <param name="size"></param>
    /// <param name="sound"></param>
    /// <param name="character"></param>
    private void AddMissingFile(Dictionary<string, string> versionMap, string download, 
            string version, float ver, string folder, int size, bool sound, bool character) {
        // Runs for Sound and Character folders that the records show as current, and checks the
        // unzipped files on disk rather than the archive.
        var localFolder = common.util.StringUtil.CombinePath(Application.persistentDataPath, folder);
        bool isSound = false;
        bool isCharacter = false;
        // Each listed file is expected at persistentDataPath/folder/name.asset, whatever extension
        // the XML gives.
        foreach (var info in donwloadMap[folder]) {
            var fn = Path.GetFileNameWithoutExtension(info.fileName);
            var extention = GetExtention(folder, fn);
            var localDownloadPath = common.util.StringUtil.CombinePath(localFolder, fn + extention);
            var localDownload = Patcher.GetLocalURL(localDownloadPath);

            // ファイルが存在しなかったらダウンロードリストに追加する
            if (!File.Exists(localDownloadPath)) {
                // One missing file queues the whole archive again, switches off local-only loading
                // and ends the scan, since the archive brings back every file.
                AddDownload(versionMap, download, version, ver, size);
                loadOnlyLocal = false;
                if (sound) {
                    isSound = true;
                } else if (character) {
                    isCharacter = true;
                }
                break;
            }
        }
        // With nothing missing, sounds are loaded from disk now and characters are reported ready
        // at once. When the archive was queued instead, these steps run after its download in
        // DownloadComplete.
        if (sound && !isSound) {
            StartCoroutine(AddSound());
        }
        if (character && !isCharacter) {
            loadComplete((DownloadType.Character));
        }
    }
    /// <summary>
    /// ダウンロード要求
    /// </summary>
    /// <param name="downloadList"></param>
    /// <param name="versionMap"></param>
    private void RequestDownload(List<string> downloadList, Dictionary<string, string> versionMap) {
        // Reports 0 of N at 0 percent before any request starts. The report is skipped when
        // nothing is queued or no progress callback is set.
        if (downloadList.Count > 0 && setProgress != null) {
            setProgress(0, downloadList.Count, 0);
        }
        //ダウンロードを要請する
        for (int i = 0; i < downloadList.Count; i++) {

            // folderMap and versionMap were filled for every queued URL during Download, so these
            // lookups find their keys. The version string is parsed to a float for the patcher.
            var folder = folderMap[downloadList[i]];
            var ver = Convert.ToSingle(versionMap[downloadList[i]]);
            var fileName = Path.GetFileName(downloadList[i]);

            var localFolder = common.util.StringUtil.CombinePath(Application.persistentDataPath, folder);
            var localPath = common.util.StringUtil.CombinePath(localFolder, fileName);

            // Creates persistentDataPath/folder first, so the patcher has a directory to write
            // into.
            if (!Directory.Exists(localFolder)) {
                Directory.CreateDirectory(localFolder);
            }

            // Passing this as the listener routes progress to OnPatchProgress and results to
            // OnPatchComplete.
            patcher.GetFile(downloadList[i], folder, this, ver);
        }
    }

    // ダウンロードしたファイルサイズを格納するマップ
    private Dictionary<string, int> sizeMap = new Dictionary<string, int>();
    // ダウンロードしたフォルダを格納するマップ
    private Dictionary<string, string> folderMap = new Dictionary<string, string>();
    // ダウンロードしたファイル情報を格納するマップ
    public Dictionary<string, List<DownloadInfo>> donwloadMap = new Dictionary<string, List<DownloadInfo>>();
    // ダウンロードしたファイルバージョンを格納するマップ
    private Dictionary<string, string> versionMap = new Dictionary<string, string>();
    // ダウンロードしたファイルURLリスト
    private List<string> downloadUrlList = new List<string>();
    // Dispose用Temp
    private List<string> tempDownloadList = new List<string>();
    // download_list.xml
    public XElement downloadMap;
    /// <summary>
    /// ダウンロードアイテム
    /// </summary>
    public struct DownloadInfo {
        /// <summary>
        /// データアイテムファイル名
        /// </summary>
        public string fileName;
        /// <summary>
        /// データアイテムバージョン
        /// </summary>
        public string version;
        public DownloadInfo(string fileName, string version) {
            this.fileName = fileName;
            this.version = version;
        }
    }
    /// <summary>
    /// Patchが出来るか確認
    /// </summary>
    /// <param name='text'>
    /// Text.
    /// </param>
    private void Download(string text) {
        
        // Any exception while parsing or queueing, such as malformed XML, a missing attribute or a
        // non-numeric size, ends in the network-error popup.
        try {
            // Resets all per-pass state, so a repeated patch run starts from an empty queue and
            // empty maps.
            downloadedSize = 0;
            loadOnlyLocal = true;
            sizeMap.Clear();
            folderMap.Clear();
            donwloadMap.Clear();
            versionMap.Clear();
            downloadUrlList.Clear();

            System.IO.StringReader str = new System.IO.StringReader(text);
            XmlReader xml = new XmlTextReader(str);
            // GET SERVER DOWNLOAD LIST
            downloadMap = XElement.Load(xml);
            int downloadCount = System.Convert.ToInt16(downloadMap.FirstAttribute.Value);

            // Each child of the root is one folder. Its element name is the folder, its first
            // attribute is the version string and its last attribute is the size.
            foreach (var mainaElement in downloadMap.Elements()) {
                string folder = mainaElement.Name.LocalName;
                string version = mainaElement.FirstAttribute.Value;
                int size = System.Convert.ToInt16(mainaElement.LastAttribute.Value);
                // URLを作る
                string download = GetDownloadUrl(folder, version);
                // FLOAT VERSION
                float ver = string.IsNullOrEmpty(version) ? 0 : System.Convert.ToSingle(version);
                bool sound = folder == (DownloadType.Sound).ToString();
                bool character = folder == (DownloadType.Character).ToString();
                // Recorded before AddDownloadList, so that RequestDownload and DownloadComplete
                // can recover the folder from the URL.
                folderMap[download] = folder;
                //ファイルが既に存在したらダウンロードリストに追加する
                bool hasDownload = AddDownloadList(versionMap, mainaElement, version, folder, ver, size, download);
                // Sound and Character archives that need no fetch are still checked for missing
                // unzipped files.
                if (!hasDownload) {
                    if (sound || character) {
                        AddMissingFile(versionMap, download, version, ver, folder, size, sound, character);
                    }
                }
            }
            // The queue is copied because downloadUrlList shrinks as files complete. The copy
            // fixes total and is the list RequestDownload walks, so removals in OnPatchComplete do
            // not disturb that loop.
            tempDownloadList.Clear();
            tempDownloadList.AddRange(downloadUrlList);
            total = tempDownloadList.Count;
            // With nothing queued, completion is reported at once with the last argument true. The
            // non-empty path reports later through DownloadComplete with false.
            if (tempDownloadList.Count == 0) {
                downloadComplete(0, 0, 0, true);
            } else {
                RequestDownload(tempDownloadList, versionMap);
            }
            str.Close();
            xml.Close();
        } catch (Exception e) {
            HandlingException(e.Message);
        }
    }
    /// <summary>
    /// テキストテーブルにデータをロードする
    /// </summary>
    /// <param name='url'>
    /// URL.
    /// </param>
    /// <param name='type'>
    /// Type.
    /// </param>
    /// <param name='ver'>
    /// Ver.
    /// </param>
    private void LoadTextTable(string url, string type, float ver) {
        // Requests the table through the patcher with this object as listener, then saves the
        // patcher's history.
        patcher.GetFile(url, type, this, ver);
        patcher.SaveHistory();
    }
    #endregion
    /// <summary>
    /// 例外処理
    /// </summary>
    /// <param name='error'>
    /// Error.
    /// </param>
    private void HandlingException(string error) {
        Debug.LogError(error);
        // Shows a pooled message and reloads the Booting scene when the popup closes, so any
        // failure restarts from boot.
        MessagePopup.ShowMessage(MessagePool.Get("Network unstable", 1982), GoToBooting);
    }
    /// <summary>
    /// 起動ページに移動するメソッド
    /// </summary>
    private void GoToBooting() {
        Scene_Method.LoadSceneAsync(Scene.Booting);
    }
    /// <summary>
    /// サウンドを解凍して読み込む
    /// </summary>
    private void UnZipSound() {
        // Extracts the Sound archive, starts loading the clips on a coroutine and saves the
        // history. The save runs before the clips finish loading.
        UnZip(DownloadType.Sound);
        StartCoroutine(AddSound());
        patcher.SaveHistory();
    }
    /// <summary>
    /// キャラクターを解凍してパッチ情報に登録する
    /// </summary>
    private void UnZipCharacter() {
        var downloadType = DownloadType.Character;
        // After extraction, every listed character file gets a patch record that points at its
        // unzipped local copy.
        UnZip(downloadType);

        var folder = common.util.StringUtil.CombinePath(Application.persistentDataPath, downloadType.ToString());

        foreach (var info in donwloadMap[downloadType.ToString()]) {
            var chara = Path.GetFileNameWithoutExtension(info.fileName);
            var extension = GetExtention(downloadType.ToString(), chara);
            var fileName = chara + extension;
            var local = common.util.StringUtil.CombinePath(folder, fileName);

            var version = info.version;
            // Rebuilds the per-file URL version/Character/name.asset through GetPlatformUrl, so
            // later lookups by that URL find this record.
            var url = common.util.StringUtil.CombinePath(version, downloadType.ToString(), fileName);
            url = GetPlatformUrl(url);

            // Any old record for the URL is removed before the new one is added, so each file
            // keeps a single record; the new record has version 0.
            var p = patcher.GetPatchInfo(url);
            if (p != null) {
                patcher.RemovePatchInfo(p);
            }
            patcher.AddPatchInfo(url, local, 0f);
        }
        // Character readiness is reported before the history is saved.
        loadComplete(downloadType);
        patcher.SaveHistory();
    }
    /// <summary>
    /// Unzip
    /// </summary>
    /// <param name='type'>
    /// Type.
    /// </param>
    private void UnZip(DownloadType type) {
        // Expects the downloaded archive at persistentDataPath/type/type.zip and extracts it into
        // that same folder.
        var folder = common.util.StringUtil.CombinePath(Application.persistentDataPath, type.ToString());
        var zipFile = common.util.StringUtil.CombinePath(folder, type.ToString() + ZIP_EXTENTION);
        //解凍先フォルダは必ず存在する必要性があります
        if (!Directory.Exists(folder)) {
            Directory.CreateDirectory(folder);
        }
        // Extraction overwrites existing files with no confirm callback, and the final true
        // restores stored file times. An exception here reaches DownloadComplete's catch, which
        // only logs it.
        ICSharpCode.SharpZipLib.Zip.FastZip fazip = new ICSharpCode.SharpZipLib.Zip.FastZip();

        //zipを解凍する
        fazip.ExtractZip(zipFile, folder, ICSharpCode.SharpZipLib.Zip.FastZip.Overwrite.Always, null, null, null, true);
    }
    /// <summary>
    /// ファイルをダウンロードリストに追加
    /// </summary>
    /// <param name='versionMap'>
    /// Version map.
    /// </param>
    /// <param name='download'>
    /// Download.
    /// </param>
    /// <param name='version'>
    /// Version.
    /// </param>
    /// <param name='ver'>
    /// Ver.
    /// </param>
    /// <param name='size'>
    /// Size.
    /// </param>
    private void AddDownload(Dictionary<string, string> versionMap, string download, string version, float ver, int size)
    {
        // The three collections stay keyed by the same URL. Dictionary.Add throws
        // ArgumentException when the URL is already a key, and Download's catch turns that into
        // the error popup.
        downloadUrlList.Add(download);
        versionMap.Add(download, version);
        sizeMap.Add(download, size);
    }
    /// <summary>
    /// ローカルストレージに保存していた音声データを再生できるようにする
    /// </summary>
    IEnumerator AddSound() {
        // Empties the sound registry first, so a reload does not keep clips from an earlier pass.
        SoundResManager.Instance.Clear();
        var folder = DownloadType.Sound.ToString();
        var dir = common.util.StringUtil.CombinePath(Application.persistentDataPath, folder);
        foreach (var info in donwloadMap[DownloadType.Sound.ToString()]) {
            var fn = Path.GetFileNameWithoutExtension(info.fileName);
            var extention = GetExtention(folder, fn);
            var localDownloadPath = common.util.StringUtil.CombinePath(dir, fn + extention);
            var localDownload = Patcher.GetLocalURL(localDownloadPath);
            // Loads each unzipped sound bundle through a local file URL and waits for it before
            // starting the next one.
            WWW sound = new WWW(localDownload);
            yield return sound;
            var isStreaming = fn.Contains(MUSIC_SOUND);
            // The bundle's main asset is treated as an AudioClip and renamed to the file name
            // without extension, so lookups by that name find it.
            var clip = sound.assetBundle.mainAsset as AudioClip;
            clip.name = fn;

            SoundResManager.Instance.Add(clip);
            // Unload(false) frees the bundle but keeps the clip that was just added to
            // SoundResManager.
            sound.assetBundle.Unload(false);
            sound.Dispose();
            sound = null;
        }
        // Reports Sound ready once every listed clip has loaded.
        loadComplete(DownloadType.Sound);
    }
    void OnLevelWasLoaded(int level) {
        // On any scene load, drops the progress, completion and text table callbacks, while
        // loadComplete is kept.
        setProgress = null;
        downloadComplete = null;
        downloadTextTable = null;
    }
    /// <summary>
    /// テキストファイルを添付する
    /// </summary>
    void AddTextTable(WWW www) {
        // Builds a name-to-TextAsset map from the downloaded bundle, using the names listed under
        // TextTable. A name repeated in that list throws on Dictionary.Add.
        var textTableMap = new Dictionary<string, TextAsset>();

        foreach (var info in donwloadMap[DownloadType.TextTable.ToString()]) {
            var fn = Path.GetFileNameWithoutExtension(info.fileName);
            // A name missing from the bundle yields null, which is still stored under that name.
            TextAsset textAsset = www.assetBundle.Load(fn) as TextAsset;
            textTableMap.Add(fn, textAsset);
        }
        if (downloadTextTable != null) {
            downloadTextTable(textTableMap);
        }
        // Unload(false) keeps the loaded TextAssets usable after the bundle is released; the
        // request is then disposed.
        www.assetBundle.Unload(false);
        www.Dispose();

    }
    /// <summary>
    /// ダウンロードを完了す！
    ///  ダウンロード完了位置調整
    /// </summary>
    private void DownloadComplete(RalraVex.PatchInfo p, WWW www) {
        // Runs only for downloads without an error. It records the file under its downloaded
        // version, so the next patch run's version check skips it.
        var url = p.fileName;
        var localPath = p.localPath;
        var ver = p.version;
        var folder = folderMap[url];
        patcher.AddPatchInfo(url, localPath, ver);

        if (downloadUrlList.Contains(url)) {
            downloadUrlList.Remove(url);
        }

        // The counts come from the fixed queue size and the entries still left. With 3 queued and
        // 1 left, total is 3 and cur is 2.
        total = tempDownloadList.Count;
        cur = total - downloadUrlList.Count;
        var sound = folder.Contains(DownloadType.Sound.ToString());
        var textTable = folder.Contains(DownloadType.TextTable.ToString());
        var character = folder.Contains(DownloadType.Character.ToString());
        // Folders are matched with Contains. Archive failures are logged and do not stop the
        // completion counting below.
        if (sound || character) {
            try {
                if (sound) {
                    UnZipSound();
                } else if (character) {
                    UnZipCharacter();
                }
            } catch (Exception e) {
                Debug.LogError(e.Message);
            }
        } else if (textTable) {
            AddTextTable(www);
        } else if (url.Contains("intro")) {
            // Keeps the saved path of the intro movie for playback.
            moviePath = localPath;
            patcher.SaveHistory();
        }

        // The last queued file marks the patch done, saves the history and reports 100 percent. A
        // text table fetched on the local-only path is not queued, so with an empty queue both
        // counts are 0 and this branch also runs for it.
        if (total == cur) { //最後のファイルだったらパッチチェックの完了
            checkPatchDone = true;
            patcher.SaveHistory();
            downloadComplete(cur, total, 100, false);
        } else if (sizeMap.ContainsKey(p.fileName)) { //パッチ中のファイルだった場合、ダウンロード位置を調整
            /* ファイルサイズ調整 */
            int fileSize = sizeMap[p.fileName];
            // Otherwise the finished file adds its share of the listed total: sizes 30 and 70 give
            // 30 percent when the first file completes. Max(1, ...) prevents a division by zero
            // when all sizes are 0.
            int totalSize = Mathf.Max(1, GetTotalSize());
            float per = ((float)fileSize / (float)totalSize) * 100f;
            totalProgress += per;
            if (setProgress != null) {
                setProgress(cur, total, totalProgress);
            }
        }

    }

    /// <summary>
    /// The patcher's completion callback. The URL leaves the queue before the result is checked, so
    /// a failed file is no longer counted as pending.
    /// </summary>
    public void OnPatchComplete(RalraVex.PatchInfo p, WWW www) {
        try {
            if (downloadUrlList.Contains(p.fileName)) {
                downloadUrlList.Remove(p.fileName);
            }
            // A null request is only logged; no record is saved and no completion is reported for
            // that file.
            if (www != null) {
                // 終了メッセージを表示します
                if (string.IsNullOrEmpty(www.error)) {
                    //ダウンロードを完了す！
                    DownloadComplete(p, www);
                } else {
                    HandlingException(www.error);
                }
            } else {
                Debug.LogWarning("loaded file is null.");
            }
            // Clearing the tracked request stops GetProgress from adding a partial share for the
            // file that just ended.
            curWWW = null;
        } catch (Exception e) {
            HandlingException(e.Message);
        }
    }
    private WWW curWWW = null;
    private RalraVex.PatchInfo curPatchInfo = null;
    /// <summary>
    /// Tracks the in-flight request only for queued URLs, so files fetched outside the queue do not
    /// feed GetProgress.
    /// </summary>
    public void OnPatchProgress(string url, string localPath, WWW www) {
        if (sizeMap.ContainsKey(url)) {
            curWWW = www;
        }
    }
    /// <summary>
    /// ダウンロードの位置を返す
    /// </summary>
    private float totalProgress = 0;
    private float curProgress = 0;
    /// <summary>
    /// Returns the finished shares plus the current file's partial share. Example: sizes 30 and 70,
    /// with the first done (30) and half of the second loaded, give 30 + 0.5 × 0.7 × 100 = 65.
    /// </summary>
    public float GetProgress() {
        float progress = 0;
        // The request's url must exactly match the queued URL string for its size to be found.
        if (curWWW != null && sizeMap.ContainsKey(curWWW.url)) {
            int fileSize = sizeMap[curWWW.url];
            int totalSize = Mathf.Max(1, GetTotalSize());
            progress = curWWW.progress * ((float)fileSize / (float)totalSize);
            
        }
        return totalProgress +  (progress * 100);
    }

    /// <summary>
    /// ファイルダウンロードの進捗状況
    /// </summary>
    
    private float percent = 0;
    private float increasePercent = 0;

    /// <summary>
    /// ダウンロードファイルのロード総量
    /// </summary>
    
    private int total = 0;
    /// <summary>
    /// すでにロードしたファイルの量
    /// </summary>
    
    private int cur = 0;

    private DownloadDesc textTableDesc;
    private DownloadDesc curDownload;
    /// <summary>
    /// 「moviePath」はドキュメントフォルダに保存されているイントロムービーのパス
    /// </summary>
    public string moviePath = string.Empty;
	/// <summary>
    /// mp3か
    /// </summary>
    private bool MP3 = true;
    private readonly string WAV_EXTENTION = ".wav";
    private readonly string MP3_EXTENTION = ".mp3";
	// サウンド接頭語
	private readonly string GAME_SOUND = "game_";
	private readonly string MUSIC_SOUND = "music_";
	private readonly string UI_SOUND = "ui_";
}
