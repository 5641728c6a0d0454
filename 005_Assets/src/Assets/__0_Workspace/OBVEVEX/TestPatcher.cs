/*
 * Test harness for Patcher. Start parses an XML list and logs the attributes of each element, and
 * the OnGUI buttons request files with this object as the listener. OnPatchComplete loads the
 * result into a UITexture, or after a sprite patch loads it as an asset bundle into a tk2d sprite.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml.Linq;
using RalraVex;

public class TestPatcher : MonoBehaviour, PatchListener
{
	public string url = "http://images.example/files/attach/images/sample.jpg";

	public Patcher patcher;
	public UITexture texture;
	public TextAsset initialDownloadList;
	public tk2dSprite sprite;

	/// <summary>
	/// Set by SpritePatch and never cleared, so every later completion takes the asset bundle path.
	/// </summary>
	private bool tilePatch;

	private string FILE_PATH = "ImageURL/initial_download_list";

	// Use this for initialization
	void Start ()
	{
		TextAsset textAsset = initialDownloadList;
		
		StringReader stringReader = new StringReader(textAsset.text);
		XElement list = XElement.Load(stringReader);
		
		foreach (XElement downloadInfo in list.Elements())
		{
			Debug.Log("att : " + downloadInfo.FirstAttribute.Value);
			Debug.Log("att : " + downloadInfo.LastAttribute.Value);
			foreach (XAttribute att in downloadInfo.Attributes())
			{
				Debug.Log(att.Value);
			}
			
			foreach (XElement detailInfo in downloadInfo.Elements())
			{
				foreach (XElement bp in detailInfo.Elements())
				{					
				}
			}
		}
	}

	/// <summary>
	/// Requests each line of a resource text file as a URL, with no group folder.
	/// </summary>
	void PatchFromFile ()
	{
		TextAsset initDownload = Resources.Load (FILE_PATH) as TextAsset;
		StringReader reader = new StringReader (initDownload.text);

		string buffer = null;
		while ((buffer = reader.ReadLine ()) != null)
		{
			patcher.GetFile (buffer, string.Empty, this);
		}		
	}
	 
	void OnGUI ()
	{
		if (GUI.Button(new Rect(10, 10, 100, 30), "getfile"))
		{
			patcher.GetFile (url, "test", this);
		}
		if (GUI.Button(new Rect(10, 50, 100, 30), "save asset"))
		{
			TilePatch ();
		}
		if (GUI.Button(new Rect(10, 90, 100, 30), "sprite patch"))
		{
			SpritePatch ();
		}
	}	

	void SpritePatch ()
	{
		string url = "file://c:/svn/bg.asset";
		
		// The group folder puts the download under a background subfolder of the patcher's root.
		patcher.GetFile (url, Patcher.BACKGROUND, this);
		
		tilePatch = true;
	}

	IEnumerator SpritePatch0 (string url)
	{
		WWW www = new WWW ("file://" + url);
		yield return www;
		
		// The bundle's main asset is instantiated hidden, and its sprite collection is assigned to
		// the sprite.
		GameObject tk2dCollect = Instantiate(www.assetBundle.mainAsset) as GameObject;
		tk2dCollect.hideFlags = HideFlags.HideInHierarchy;

		sprite.Collection = tk2dCollect.GetComponent<tk2dSpriteCollectionData>();
		sprite.spriteId = sprite.GetSpriteIdByName("bg_s");

		www.Dispose();
	}

	void TilePatch ()
	{		
	}

	public void OnPatchComplete (PatchInfo p, WWW www)
	{
		if (tilePatch) {
			StartCoroutine (SpritePatch0 (p.localPath));
		} else {
			StartCoroutine (SetTexture (p.localPath));
		}
	}

	/// <summary>
	/// Loads into the texture already on the UITexture, so its mainTexture must be a Texture2D.
	/// </summary>
	private IEnumerator SetTexture (string path)
	{
		WWW www = new WWW ("file://" + path);
		yield return www;
		if (www.error == null) {
			www.LoadImageIntoTexture ((Texture2D)texture.mainTexture);
		} else {
			Debug.Log (www.error);
		}
	}

	public void OnPatchProgress (string url, string localPath, WWW www)
	{
	}
}
