/*
 * Downloads the asset bundles named in the patch manager's download map and keeps instantiated
 * background collections and characters alive across scenes. It then rebinds sprite prefabs to
 * those collections and loads the target scene. Init, then LoadAsset, queues URLs into loadingList
 * and preLoadList and requests each one from the patcher. The patcher calls back OnPatchProgress
 * for live downloads and OnPatchComplete for each finished file. When preLoadList empties,
 * SetSprite and LoadMainGame run once. Download progress fills the first half of the reported
 * value and scene loading the second half. Destroy releases both pools and clears the cached
 * lists, so the next LoadAsset fetches everything again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using common.log;
using common.util;

/// <summary>
/// Preloaded pool.
/// </summary>
public class PreloadedPool : MonoBehaviour,PatchListener
{
    /// <summary>
    /// When set, LoadAsset unloads unused resources and forces a garbage collection before it
    /// queues any downloads.
    /// </summary>
    public static bool GC = false;
	/// <summary>
	/// progressTime must exceed this many seconds before UpdateLoadAssetProgress triggers another
	/// progress refresh.
	/// </summary>
	private readonly float TERM = 0.05f;
    private Logger log = LogManager.GetLogger(typeof(PreloadedPool));
	/// <summary>
	/// Asset-name marker. On devices that are not high spec, only the collection whose name ends in
	/// this marker followed by 1 is pooled.
	/// </summary>
	private readonly string BACKGROUND = "BackGroundCollection";

    /// <summary>
    /// 背景のチェンジ用に保持するためのプール
    /// </summary>
    /// <value>背景アセットのプール.</value>
    private Dictionary<string, GameObject> collectionPool = new Dictionary<string, GameObject>();

    /// <summary>
    /// キャラクターのプール
    /// </summary>
    private Dictionary<string, GameObject> characterPool = new Dictionary<string, GameObject>();

    /// <summary>
    /// Asset bundle path.
    /// </summary>
    private List<string> preLoadList = new List<string>();

	/// <summary>
	/// 選択されているキャラクターの名称
	/// </summary>
	private List<string> charName = new List<string>();

    /// <summary>
    /// Live downloads keyed by local path, filled by OnPatchProgress. SetProgress sums their
    /// progress, and they are disposed once every preload finishes.
    /// </summary>
    private Dictionary<string, WWW> progressMap = new Dictionary<string, WWW>();

    /// <summary>
    /// Total file name.
    /// パッチのあてられたファイルの確認用
    /// </summary>
    private List<string> loadingList = new List<string>();

    /// <summary>
    /// キャラクター以外のMapInfoにかかるファイル確認用
    /// </summary>
    private List<string> collectionAssetList = new List<string>();

    /// <summary>
    /// Pluginが使用するファイル情報
    /// </summary>
    private List<string> characterAssetList = new List<string>();

    /// <summary>
    /// Links prefab object names to collection keys and sprite definition names for SetSprite.
    /// keyList and valueList are read at the same index.
    /// </summary>
    public tk2dLinkScriptableObj tk2dScriptableObj;
	private GameObject tileMapAsset;

    public string sceneName;

    /// <summary>
    /// Makes the finishing step in OnPatchComplete run only once per load. It is cleared when
    /// LoadAsset queues new downloads and by Destroy.
    /// </summary>
    private bool isGameLoaded = false;

    public Action<int, int, float> onProgress;

    private int loadDoneCount;

    private int totalCount;

    /// <summary>
    /// Sum of the tracked downloads' progress. It never decreases within a load, and LoadMainGame
    /// sets it to 1 when nothing was queued.
    /// </summary>
    private float progress;

	private float progressTime;

    /// <summary>
    /// Set by LoadMainGame. Once non-null, LateUpdate reports scene-load progress every frame.
    /// </summary>
    private AsyncOperation asyncOperation;

	public static PreloadedPool Instance
	{
		get
		{
			return Singleton<PreloadedPool>.Instance;
		}
	}

    public Dictionary<string, GameObject> Pool
    {
        get { return collectionPool; } 
    }

    public Dictionary<string, GameObject> CharacterPool
    {
        get { return characterPool; }
    }

	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
	{
		//アセットをロードするか否か
		if (Instance == null)
		{
			// The first instance is kept across scene loads only when assets are downloaded. If an
			// instance already exists, this object is a duplicate and destroys itself.
			if (GameConfig.DOWNLOAD_ASSET)
			{
				DontDestroyOnLoad(gameObject);
			}
			return;
		}
        
        Destroy(gameObject);
	}

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        //アセットをロードするか否か
        if (GameConfig.DOWNLOAD_ASSET)
        {
            Singleton<PreloadedPool>.OnEnable(this);
        }
    }

	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init()
	{
        // Only per-load state is reset. The cached asset lists and pools persist, so LoadAsset
        // re-queues only what they lack.
        loadingList.Clear();
        loadDoneCount = 0;
        totalCount = 0;
		progressTime = 0;
        progress = 0;
	}

	/// <summary>
	/// Loads the asset.
	/// </summary>
	public void LoadAsset()
	{
        if (PreloadedPool.GC)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
		// True when collection data is fetched in this call. SetSprite then waits until
		// OnPatchComplete has the collections; otherwise the pooled collections are rebound right
		// away.
		bool isSetSprite = false;

        // collectionAssetに追加済みか確認する
        if (collectionAssetList.Count == 0)
		{
            isGameLoaded = false;
			isSetSprite = true;
            LoadAsset0(collectionAssetList, DownloadType.CollectionData);
        }

        // CharatorAssetに追加済みか確認する
        if ((characterAssetList.Count == 0 || !ContainCharacter()))
		{
            // Runs when no character is cached or the selected character or pet is not in
            // charName. The list is cleared so LoadCharacater rebuilds it for the current
            // selection.
            isGameLoaded = false;
            characterAssetList.Clear();
            LoadAsset0(characterAssetList, DownloadType.Character);
        }

        // Counted after both loaders have queued their URLs.
        totalCount = loadingList.Count;
		
		if (!isSetSprite) // not first load (再生成のためのスプライトのセット)
		{
            SetSprite();
		}

        // With nothing to download, OnPatchComplete never fires. The counts are set to 1 of 1 and
        // the scene is loaded directly.
        if (loadingList.Count == 0)
        {
            loadDoneCount = 1;
            totalCount = 1;
            StartCoroutine (LoadMainGame ());
        }
        else
        {
            // Each result returns through OnPatchComplete, with this object passed as the
            // listener.
            foreach (var url in loadingList)
            {
                //現在選択されているキャラの情報からアセットバンドルをPluinに渡す
                PatchManager.GetInstance().patcher.GetFile(url, string.Empty, this);
            }
        }
    }

    /// <summary>
    /// Containses the character.
    /// </summary>
    /// <returns><c>true</c>, if character was containsed, <c>false</c> otherwise.</returns>
    private bool ContainCharacter()
    {
		// The pet name comes from GetPet, so in the tutorial scene it is the fixed tutorial pet.
		string mainChar = GameData.GetCharFileName(UserAccount.SelectedGameCharID);
		string petChar = GetPet ();

		return this.charName.Contains (mainChar) && this.charName.Contains (petChar);
    }

    /// <summary>
    /// Rebuilds charName for the selected character and pet. Each file's URL takes the form
    /// version/Character/name.asset, made platform-specific. Only URLs not already in inAssetList
    /// are added to loadingList, inAssetList and preLoadList.
    /// </summary>
    private void LoadCharacater(DownloadType type,string version,XElement mainElement,List<string> inAssetList)
    {
        //初期化
		this.charName.Clear();
        //コードで選択しているキャラを指定して追加。
		//主人公
		string mainChar = GameData.GetCharFileName(UserAccount.SelectedGameCharID);
		string petChar = GetPet ();
		// AddCharName skips duplicates, so a pet with the same file name as the main character is
		// downloaded once.
		AddCharName(this.charName, mainChar);
		AddCharName(this.charName, petChar);

		foreach(var elm in charName)
		{
            string charFile = PatchManager.GetInstance().GetPlatformUrl(StringUtil.CombinePath(new string[] { version, type.ToString(), elm + ".asset" }));
			if (!inAssetList.Contains (charFile)) 
            {
                loadingList.Add(charFile);
				inAssetList.Add (charFile);
				preLoadList.Add (charFile);
			}
		}
    }

    /// <summary>
    /// The first child only confirms that the element has content; the URL is always
    /// version/type/type.asset. An element with no children queues nothing. loadingList and
    /// preLoadList get the URL even when inAssetList already holds it.
    /// </summary>
    private void LoadCollection(DownloadType type, string version, XElement mainElement, List<string> inAssetList)
    {
        foreach (var child in mainElement.Elements()) 
        {
            string collectionUrl = PatchManager.GetInstance().GetPlatformUrl(StringUtil.CombinePath(new string[] { version, type.ToString(), type.ToString() + ".asset" }));
            loadingList.Add(collectionUrl);
            if (!inAssetList.Contains(collectionUrl))
            {
                inAssetList.Add(collectionUrl);
            }
            preLoadList.Add(collectionUrl);
            break; //一つのコレクションでアセットの数が分割されているので一つ目だけ取得したらbeak;
        }
    }

	/// <summary>
	/// Loads the asset0.
	/// </summary>
	/// <param name="inAssetList">In asset list.</param>
	private void LoadAsset0(List<string> inAssetList,DownloadType type)
	{
        // Finds the first top-level element named after the type and uses its first attribute as
        // the version folder. If no element matches, nothing is queued.
        XElement downloadData = PatchManager.GetInstance().downloadMap;

        foreach (var element in downloadData.Elements())
        {
            var elementName = element.Name.LocalName;
            var version = element.FirstAttribute.Value;

            if (elementName == type.ToString())
            {
                if (elementName == DownloadType.Character.ToString())
                {
                    LoadCharacater(type, version, element, inAssetList);
                    return;
                }
                else
                {
                    LoadCollection(type, version, element, inAssetList);
                    return;
                }
            }
        }
	}

    /// <summary>
    /// Registers every prefab under Prefabs1/Object in CommonResource at the Obj_Type index parsed
    /// from its name, so each name must match an enum member. For every link entry with the same
    /// object name whose collection key is pooled, the prefab's first sprite is pointed at that
    /// collection and definition.
    /// </summary>
    private void SetSprite()
    {
        UnityEngine.Object[] prefabs = Resources.LoadAll("Prefabs1/Object", typeof(GameObject));

        foreach (UnityEngine.Object p in prefabs)
        {
            GameObject ob = p as GameObject;
            CommonResource.GetInstance().InsertGameObj((int)Enum.Parse(typeof(BaseObject.Obj_Type), ob.name), ob);
			tk2dSprite Sprite = this.GetSprite (ob.transform);

			if (Sprite == null) {
                log.Debug("sprite is null : " + ob.name);
				continue;
			}
			for (int m = 0; m < tk2dScriptableObj.valueList.Count; m++) {
				tk2dLinkData tempdata = tk2dScriptableObj.valueList [m];
				if (tempdata.objectName == ob.name) {
					if (collectionPool.ContainsKey (tk2dScriptableObj.keyList [m])) {
						//背景ファイルからない場合、アセットが適応できない
						tk2dSpriteCollectionData collection0 = collectionPool [tk2dScriptableObj.keyList [m]].GetComponent<tk2dSpriteCollectionData> ();
                        collection0.Transient = true;
                        int spriteid0 = collection0.GetSpriteIdByName(tempdata.definitionName);
                        Sprite.Collection  = collection0;
                        Sprite.SetSprite(spriteid0);
					}
				} 
			}
        }
        // Replaces CommonResource's collection list with the current pool.
        CommonResource.GetInstance().InsertCollection(collectionPool);
    }

	/// <summary>
	/// Depth-first search: the object's own sprite comes first, then the first child subtree that
	/// has one. Returns null when none is found.
	/// </summary>
	private tk2dSprite GetSprite(Transform trans)
	{
		tk2dSprite Sprite = trans.GetComponent<tk2dSprite> ();
		if (Sprite != null)
			return Sprite;
		foreach (Transform child in trans) 
		{
			Sprite = GetSprite (child);
			if (Sprite != null)
				return Sprite;
		}
		return null;
	}

	/// <summary>
	/// Adds the collection0.
	/// </summary>
	/// <param name="backGroundMainAsset">Back ground main asset.</param>
	private void AddCollection0(UnityEngine.Object mainAsset)
	{
		// Pools a persistent copy under the asset's name. Dictionary.Add throws if that name is
		// already pooled.
		GameObject tempGameObject = ((GameObject)mainAsset).Instantiate();
		tempGameObject.name = mainAsset.name;
		DontDestroyOnLoad (tempGameObject);
		collectionPool.Add (mainAsset.name, tempGameObject);
	}

	/// <summary>
	/// Adds the collection.
	/// </summary>
	/// <param name="www">Www.</param>
	/// <param name="assetName">Asset name.</param>
	private void AddCollection(WWW www, string assetName)
	{
		UnityEngine.Object objAsset = www.assetBundle.Load(assetName);

		if (!ConfigPopup.IsHighSpec()) 
		{
			if (assetName.Contains(BACKGROUND))
			{
				// For example, "BackGroundCollection1" splits into "" and "1" and is kept, while
				// "BackGroundCollection2" is skipped. Names without the marker are always kept.
				string[] strs = assetName.Split(new string[]{BACKGROUND}, StringSplitOptions.None);
				if (strs.Length > 1)
				{
					int secondNum = Convert.ToInt32(strs[1]);
					if (secondNum == 1)
					{
						AddCollection0(objAsset);
					}
				}
			}
			else
			{
				AddCollection0(objAsset);
			}
		}
		else
		{
			AddCollection0(objAsset);
		}
	}

    /// <summary>
    /// 現在のペットを取得する
    /// </summary>
    /// <returns></returns>
    private string GetPet()
    {
        // The tutorial scene always uses the fixed pet file name, whatever pet is selected.
        string pet = GameData.GetCharFileName(UserAccount.SelectedGamePetID);
        if (this.sceneName == Scene.tutorial.ToString())
        {
            return "Pet44000";
        }
        else
        {
            return pet;
        }
    }
    
    /// <summary>
    /// Adds the name of the char.
    /// </summary>
    /// <param name="charName">Char name.</param>
    /// <param name="name0">Name0.</param>
    private void AddCharName(List<string> charName,string name0)
	{
		if (!charName.Contains(name0))
		{
			charName.Add(name0);
		}
	}
    
	/// <summary>
	/// パッチ完了時
	/// </summary>
	/// <param name="p">P.</param>
	/// <param name="www">Www.</param>
    public void OnPatchComplete(RalraVex.PatchInfo p, WWW www)
    {
        // A failed download is requested again with the same URL and returns early. Its entry
        // stays in preLoadList until a retry succeeds.
        if (www.error == null) 
		{
            loadDoneCount++;
            StartCoroutine(SetProgress());

            Uri uri = new Uri(p.fileName);
            string fileName = System.IO.Path.GetFileName(uri.LocalPath);
            fileName = System.IO.Path.GetFileNameWithoutExtension(fileName);

			// A character bundle's main asset is instantiated once per name, then hidden and kept
			// across scenes.
			if (this.characterAssetList.Contains(p.fileName))
			{
                UnityEngine.Object mainAsset = www.assetBundle.mainAsset;
                if (!characterPool.ContainsKey (mainAsset.name)) 
				{
                    GameObject asset = ((GameObject)mainAsset).Instantiate();
                    asset.name = mainAsset.name;
                    DontDestroyOnLoad(asset);
                    asset.SetActive(false);
                    characterPool.Add(mainAsset.name, asset);
				} 

                // Pooled characters not in the current charName are torn down. Their animation
                // data, atlas materials, atlases and the object itself are destroyed as assets.
                // Keys are collected first because the dictionary cannot change while it is
                // enumerated.
                List<string> destoryKeyList = new List<string>();
                foreach (string key in characterPool.Keys) 
				{
					//キャラ選択状態以外を削除
					if (!charName.Contains (key))
					{
						destoryKeyList.Add (key);
					}
                }

                foreach (string key in destoryKeyList)
                {
                    var smoothmove = characterPool[key].GetComponent<SmoothMoves.BoneAnimation>();
                    GameObject.DestroyImmediate(smoothmove.animationData, true);
                    for (int i = 0; i < smoothmove.textureAtlases.Length; i++)
                    {
                        var atlas = smoothmove.textureAtlases[i];
                        GameObject.DestroyImmediate(atlas.material, true);
                        GameObject.DestroyImmediate(atlas, true);
                    }
                    GameObject.DestroyImmediate(characterPool[key], true);
                    characterPool.Remove(key);
					charName.Remove (key);
                }
			}
            else if (this.collectionAssetList.Contains(p.fileName) && PatchManager.GetInstance().donwloadMap.ContainsKey (DownloadType.CollectionData.ToString())) 
            {
                // One collection bundle holds every file listed under CollectionData. Each file is
                // loaded from it by its name without extension.
                foreach (PatchManager.DownloadInfo info in PatchManager.GetInstance().donwloadMap [DownloadType.CollectionData.ToString()]) 
                {
                    string mainKey = System.IO.Path.GetFileNameWithoutExtension (info.fileName);
                    AddCollection (www, mainKey);
                }
            }

            // Unload(false) frees the bundle but keeps the objects already loaded from it.
            www.assetBundle.Unload (false);
        } 
		else
        {
            log.Debug("asset error : " + www.error);
            PatchManager.GetInstance().patcher.GetFile(p.fileName, string.Empty, this);
            return;
        }

        // When the last preload is done, sprites are rebound, tracked downloads are disposed and
        // the scene load starts. isGameLoaded stops this from running twice.
        preLoadList.Remove(p.fileName);
        if (preLoadList.Count == 0 && !isGameLoaded) 
		{
            isGameLoaded = true;

            SetSprite();

			//全てDisposeをかける
			foreach (WWW w in progressMap.Values)
			{
				w.Dispose();
			}
            
			progressMap.Clear();
            StartCoroutine(LoadMainGame());
        }
    }

    /// <summary>
    /// アセットダウンロードプログレス追加
    /// </summary>
    /// <param name="url"></param>
    /// <param name="localPath"></param>
    /// <param name="www"></param>
    public void OnPatchProgress(string url, string localPath, WWW www)
    {
        // Assigning through the indexer keeps one entry per local path, however many times
        // progress is reported.
        progressMap[localPath] = www;
    }

	/// <summary>
	/// Late update.
	/// </summary>
	private void LateUpdate()
	{
        UpdateLoadSceneProgress();
        UpdateLoadAssetProgress();
	}

	/// <summary>
	/// Updates the load scene progress.
	/// </summary>
	private void UpdateLoadSceneProgress()
	{
		if (asyncOperation != null && onProgress != null) {
			float p = progress * 0.5f;
			// The second half of the bar follows scene loading: progress 1 with the scene 40%
			// loaded reports 0.5 + 0.2 = 0.7.
			onProgress(loadDoneCount, totalCount, p + (p * asyncOperation.progress));
        }
    }

	/// <summary>
	/// Updates the load asset progress.
	/// </summary>
	private void UpdateLoadAssetProgress()
	{
		if (progressMap.Count == 0 || onProgress == null)
        {
            return;
        }
        
		// Refreshes at most once per interval longer than TERM, and only while downloads are
		// tracked and someone is listening.
		if (progressTime > TERM) 
		{
            StartCoroutine(SetProgress());
            progressTime = 0;
        } 
		else 
		{
			progressTime += Time.deltaTime;
		}
    }

	/// <summary>
	/// Sets the progress.
	/// </summary>
	/// <returns>The progress.</returns>
	private IEnumerator SetProgress()
    {
		// Waits one frame before summing. Each download contributes up to 1, so two half-finished
		// files give p0 = 1.0 and a reported 0.5, which LoadingMainaGame divides by 2 to show 25%.
		yield return null; //ひとクッション必要
        if (onProgress != null)
        {
            float p0 = 0;
            foreach(WWW www in progressMap.Values)
            {
                p0 += www.progress;
            }

			//一度上がった値は下がらない
			progress = Mathf.Max(progress, p0);
			
			onProgress (loadDoneCount, totalCount, progress * 0.5f);
        }
    }

    /// <summary>
    /// Destroy this instance.
    /// </summary>
    public void Destroy()
    {
        // Character materials and textures are destroyed as assets. Atlas material references are
        // cleared before the renderer's materials are destroyed, and the objects themselves are
        // destroyed at the end of the frame.
        foreach(GameObject ob in characterPool.Values)
        {
            var render = ob.GetComponent<SkinnedMeshRenderer>();
            if (render != null && render.sharedMaterial != null)
            {
                GameObject.DestroyImmediate(render.sharedMaterial.mainTexture, true);
                GameObject.DestroyImmediate(render.sharedMaterial, true);
            }
            
            var anime = ob.GetComponent<SmoothMoves.BoneAnimation>();
            if (anime != null)
            {
                var data = anime.animationData;
                
                if (anime.renderer != null && anime.renderer.materials != null)
                {
                    foreach (var atlas in anime.textureAtlases)
                    {
                        if(atlas == null || atlas.material == null)
                        {
                            continue;
                        }
                        
                        if (atlas.material != null)
                        {
                            atlas.material.mainTexture = null;
                            atlas.material = null;
                        }
                    }
                    
                    foreach (var mate in anime.renderer.materials)
                    {
                        if (mate != null)
                        {
                            GameObject.DestroyImmediate(mate.mainTexture, true);
                            GameObject.DestroyImmediate(mate, true);
                        }
                    }
                }
            }
            
            GameObject.Destroy(ob);
        }
        
        // Collection objects are destroyed immediately, together with their sprite textures and
        // materials.
        foreach (GameObject ob in collectionPool.Values)
		{
            var part = ob.GetComponent<tk2dSpriteCollectionData> ();
            if (part != null && part.textures != null)
            {
                part.Transient = true;

                for (int i = 0; i < part.textures.Length; i++)
                {
                    if (part.textures[i] != null)
                    {
                        GameObject.DestroyImmediate(part.textures[i], true);
                    }
                }

                for (int i = 0; i < part.materials.Length; i++)
                {
                    if (part.materials[i] != null)
                    {
                        GameObject.DestroyImmediate(part.materials[i], true);
                    }
                }
            }

			GameObject.DestroyImmediate (ob,true);
        }
        
        // With the cached lists empty, the next LoadAsset queues both the collections and the
        // characters again.
        collectionAssetList.Clear();
        characterAssetList.Clear();
        collectionPool.Clear();
        characterPool.Clear();
        charName.Clear();
        isGameLoaded = false;
        
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Loads the main game.
    /// </summary>
    /// <returns>The main game.</returns>
    private IEnumerator LoadMainGame()
    {
        yield return null;
        if (loadingList.Count == 0) 
		{
            // When nothing was downloaded, the download half counts as complete, so scene-load
            // reporting covers 0.5 to 1.
            progress = 1;
        }

        asyncOperation = Application.LoadLevelAsync(sceneName);
        yield return asyncOperation;
        // Cleared after the scene finishes loading so no further callbacks reach the old loading
        // screen.
        onProgress = null; // 重複判定用
    }
}
