/*
 * Keeps a per-id cache of profile pictures. Callers register ids with image URLs through AddData
 * or StartASync, then the ImageLoad coroutine walks the registered entries. For each one it reads
 * a local copy under Application.persistentDataPath if that copy is under two days old; otherwise
 * it downloads the picture and writes a PNG copy. Each loaded texture is stored on its UrlData and
 * wrapped in a clone of the template material, which GetUserMaterial hands out. bDataLoadEnd and
 * the OnLoadFinished callback report when a pass completes, and Instance resolves through
 * Singleton registration done on enable and disable.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using common.util;

public class ImageURLManager : MonoBehaviour
{
	
	/// <summary>
	/// URL that marks an entry as having no picture; ImageLoad skips such entries, so they never
	/// get a texture or a material.
	/// </summary>
	const string noImage = "http://images.vendor.example/404";
	[HideInInspector]
    public const string materialPath = "ImageURL/M_ProfilePic";
	
	/// <summary>
	/// Cleared at the start of each ImageLoad pass and set once the pass ends, so polling code can
	/// tell whether textures are ready.
	/// </summary>
	public bool												bDataLoadEnd;
	
	/// <summary>
	/// Keyed by id; AddData keeps the first entry registered for an id and ignores later ones with
	/// the same id.
	/// </summary>
	public Dictionary<string, UrlData>						UrlDataDic = new Dictionary<string, UrlData>();
	/// <summary>
	/// Per-id materials built by ImageLoad; having an entry here also makes later passes skip that
	/// id.
	/// </summary>
	public Dictionary<string, Material>						MaterialDic = new Dictionary<string, Material>();
		
	/// <summary>
	/// Returned as the fallback by GetUserMaterial and cloned again for each loaded picture.
	/// </summary>
	[HideInInspector] public Material 						tempMaterial;
	
	public delegate void OnFinished();
	/// <summary>
	/// Holds a single callback: each StartASync call replaces it, and ImageLoad invokes it after
	/// its pass.
	/// </summary>
	OnFinished 												OnLoadFinished;
	
	public static common.log.Logger log = common.log.LogManager.GetLogger(typeof(ImageURLManager));
	public virtual void Awake()
	{
		Material m = Resources.Load(materialPath) as Material;
		tempMaterial = m.Instantiate();
		tempMaterial.name = m.name;
	}	
	
	private void OnEnable()
	{
		// Registers this component so that Instance can return it while it is enabled.
		Singleton<ImageURLManager>.OnEnable( this );
	}
	
	private void OnDisable()
	{
		Singleton<ImageURLManager>.OnDisable( this );
	}
				
	public static ImageURLManager Instance
	{
		get
		{
			return Singleton<ImageURLManager>.Instance;
		}
	}
	
    IEnumerator ImageLoad()
    {
        // Same SyncRoot that StartASync locks while it adds entries.
        lock (((ICollection)UrlDataDic).SyncRoot)
        {
            bDataLoadEnd = false;
            if (UrlDataDic.Count == 0)
            {
                yield return false;
            }
            // Iterates over a snapshot list, so the dictionary itself is not being enumerated
            // while the coroutine is suspended at each yield.
            foreach (KeyValuePair<string, UrlData> Pair in new List<KeyValuePair<string, UrlData>>(UrlDataDic))
            {
                UrlData urlData = Pair.Value;
                WWW www = null;
                // Each entry is loaded only once: one that already has a texture, the no-image URL
                // or an existing material is skipped.
                if (urlData.texture != null)
                {
                    continue;
                } else if (urlData.imageURL.Equals(noImage)) {
                    continue;
                } else if (MaterialDic.ContainsKey(urlData.id)) {
                    continue;
                }
                else
                {
                    string filename = urlData.id;
                    // The cache file is named by the id and is reused while it is fresh. For
                    // example, a file written Monday at 10:00 is read until Wednesday at 10:00 and
                    // downloaded again after that.
                    if (IsFileExists(filename) && !Expired(filename))
                    {
                        string path = "file://" + Application.persistentDataPath + "/" + filename;
                        www = new WWW(path);
                        yield return www;
                        log.Debug("Chached Image = {0}", path);
                    }
                    else
                    {
                        www = new WWW(urlData.imageURL);
                        yield return www;
                        log.Debug("Download Image = {0}", urlData.imageURL);
                        // A failed download leaves the entry without a texture or material, so the
                        // next pass tries it again.
                        if (!string.IsNullOrEmpty(www.error))
                        {
                            continue;
                        }
                        // Saves the picture as a PNG under the id, so later passes can read it
                        // from disk.
                        SaveTextureToFile(www.texture, filename);
                    }
                    www.texture.filterMode = FilterMode.Bilinear;
                    
                    urlData.texture = www.texture;
					
                    // Each picture gets its own material, so setting mainTexture does not change
                    // the shared template.
                    Material ma = tempMaterial.Instantiate();
					ma.mainTexture = www.texture;
					
					MaterialDic[urlData.id] = ma;
					
                }
            }
        }
		// Reached after every entry has been tried, including when the dictionary is empty;
		// individual failures do not stop the pass.
		bDataLoadEnd = true;
		
		if(OnLoadFinished != null)
		{
			OnLoadFinished();
		}
    }

    public bool IsFileExists(string fileName)
    {
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + fileName);
        return fileInfo.Exists;
    }
	
	/// <summary>
	/// Never returns null: a null id, or an id whose picture is not loaded yet, gets the template
	/// material.
	/// </summary>
	public Material GetUserMaterial(string id)
	{
		if(id == null)
		{
			return tempMaterial;
		}
		
		if(MaterialDic.ContainsKey(id))
		{
			return MaterialDic[id];
		}
		return tempMaterial;
		
	}

    public void SaveTextureToFile(Texture2D texture, string fileName)
    {
        byte[] bytes = texture.EncodeToPNG();

        string filePath = Application.persistentDataPath + "/" + fileName;
        // FileMode.Create overwrites any existing file with the same name.
        FileStream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write);
        using (BinaryWriter bw = new BinaryWriter(stream))
        {
            bw.Write(bytes);
            stream.Flush();
            stream.Close();
        }
    }

    public bool Expired(string fileName)
    {
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/" + fileName);
        System.DateTime dt = fileInfo.LastWriteTime;
        dt = dt.AddDays(2);

        // True once the last write time plus two days is earlier than the current local time.
        if (dt.CompareTo(System.DateTime.Now) < 0)
        {
            return true;
        }
        return false;
    }
	
    /// <summary>
    /// Returns null for an unknown id, for an entry that WebCheck.NullCheck rejects, or while the
    /// texture is still unloaded.
    /// </summary>
    public UnityEngine.Texture2D FindWWW(string id)
	{
		if(UrlDataDic == null)
		{
			return null;
		}
		
		
        if (UrlDataDic.ContainsKey(id))
        {
            UrlData urlData = UrlDataDic[id];
			
			
			if(WebCheck.NullCheck(urlData.id, urlData))
			{
				return null;
			}
			
			return urlData.texture;
  
        }
		
        return null;
    }

    public void AddData(UrlData urlData)
    {
		if(WebCheck.NullCheck(string.Empty, urlData))
		{
			return;
		}
		
        // Builds a new entry from id, URL, state and type only, so any texture on the passed
        // object is not kept.
        AddData(urlData.id, urlData.imageURL, urlData.imageState, urlData.IdType);
    }
	
    public void AddData(string id, string url)
    {
		if(WebCheck.NullCheck(id))
		{
			return;
		}
		// The two-argument form defaults to round images keyed by member number.
		AddData(id, url, UrlData.IMAGE_STATE.ROUND, UrlData.UrlIdType.MemberNo);
    }
	
    public void AddData(string id, string url, UrlData.IMAGE_STATE imageState,UrlData.UrlIdType type)
    {
        if(WebCheck.NullCheck(id))
		{
			return;
		}
        UrlData data = new UrlData();
        data.id = id;
        data.imageURL = url;
        data.imageState = imageState;
        data.IdType = type;
		
        if (!UrlDataDic.ContainsKey(id))
        {
            UrlDataDic.Add(id, data);
        }		
    }
	
    public void StartASync(List<RankingData> list, OnFinished loaded)
    {
        // When the list is rejected, only the callback is stored, and a pass runs over the entries
        // already registered.
        if (WebCheck.NullCheck(string.Empty, list))
        {
			OnLoadFinished = loaded;
            StartCoroutine(ImageLoad());
            return;
        }

        lock (((ICollection)UrlDataDic).SyncRoot)
        {
			OnLoadFinished = loaded;
            foreach (RankingData rankingData in list)
            {
                // Rankings with a null URL are not registered; ids are the RankingData id
                // converted with ToString.
                if (rankingData.imageURL == null)
                {
                    continue;
                }
                else
                {
                    AddData(rankingData.id.ToString(), rankingData.imageURL);
                }
            }
        }

        // Each call starts a new coroutine; an earlier pass that is still running is not stopped.
        StartCoroutine(ImageLoad());
    }
}
