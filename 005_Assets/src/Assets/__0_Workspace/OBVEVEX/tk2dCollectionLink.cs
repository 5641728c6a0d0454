/*
 * For each given prefab, finds the first tk2dSprite depth-first and records it in parallel lists,
 * with the collection name as the key and the sprite definition and object names as the value.
 * Find appends without clearing, and Clear empties both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class tk2dCollectionLink : MonoBehaviour {
	public List<string> keyList = new List<string>();
	public List<tk2dLinkData> valueList = new List<tk2dLinkData>();

	public void Find(GameObject[] prefabObjs)
	{
		foreach(GameObject g in prefabObjs)
		{
			tk2dSprite sprite = GetSprite(g.transform);

			if(sprite != null)
			{
				// A sprite with no collection is logged as a warning and left out, which keeps the
				// lists parallel.
				if(sprite.Collection == null)
				{
					Debug.LogWarning("collection is null : " + sprite.name);
					continue;
				}

				string collectionName	= sprite.Collection.name;
				string defName			= sprite.GetCurrentSpriteDef().name;
				string objName			= g.name;
				
				// One collection name can appear several times, once per prefab.
				keyList.Add(collectionName);
				valueList.Add(new tk2dLinkData(defName, objName));
			}
		}
	}

	/// <summary>
	/// Checks this transform first, then each child subtree in order; returns null when none has a
	/// sprite.
	/// </summary>
	private tk2dSprite GetSprite(Transform trans)
	{
		tk2dSprite sprite = trans.GetComponent<tk2dSprite>();

		if(sprite != null)
			return sprite;

		foreach(Transform t in trans)
		{
			sprite = GetSprite(t);
			if(sprite != null)
				return sprite;
		}

		return null;
	}

	public void Clear()
	{
		keyList.Clear();
		valueList.Clear();
	}
}

[System.Serializable]
public class tk2dLinkData
{
	[SerializeField]
	public string definitionName;
	
	[SerializeField]
	public string objectName;

	public tk2dLinkData(string definitionName, string objectName)
	{
		this.definitionName = definitionName;
		this.objectName = objectName;
	}
}
