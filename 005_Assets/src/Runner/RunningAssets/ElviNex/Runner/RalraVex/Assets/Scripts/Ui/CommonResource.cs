using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Common resource.
/// 単体用シングルトン(スローロード)
/// </summary>
public class CommonResource
{
	private GameObject[] Obj;
    private Dictionary<string, GameObject> CollectionList = new Dictionary<string, GameObject>();
    
    /// <summary>
    /// Initializes a new instance of the <see cref="CommonResource"/> class.
    /// </summary>
    public CommonResource()
	{
		// There is one slot per Obj_Type member, indexed by the enum's underlying value.
		this.Obj = new GameObject[Enum.GetValues(typeof(BaseObject.Obj_Type)).Length];
        CollectionList = new Dictionary<string, GameObject>();
    }

	static CommonResource instance = null;
    
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <returns>The instance.</returns>
    public static CommonResource GetInstance()
	{
		if (instance == null) 
		{
			instance = new CommonResource();
		}
		return instance;
	}
    
    /// <summary>
    /// Inserts the GameObj.
    /// </summary>
    /// <param name="Index">Index.</param>
    /// <param name="obj">Object.</param>
    public void InsertGameObj(int Index,GameObject obj)
	{
		this.Obj[Index] = obj;
	}
    
    /// <summary>
    /// Gets the GameObj.
    /// </summary>
    /// <returns>The GameObj.</returns>
    /// <param name="Index">Index.</param>
    public GameObject GetGameObj(int Index)
	{
		if (this.Obj[Index] == null)
			InsertGameObj(Index, (GameObject)UnityEngine.Resources.Load("Prefabs1/Object/" + (BaseObject.Obj_Type)Index, typeof(GameObject)));
		return this.Obj[Index];
	}
    
    /// <summary>
    /// Inserts the collection.
    /// </summary>
    /// <param name="collection">Collection.</param>
    public void InsertCollection(string collection)
    {
        // The first load of a name is cached. A null result is cached as well, so it is not
        // retried.
        if (CollectionList.ContainsKey(collection))
        {
            return;
        }
        
        GameObject Colli = (GameObject)UnityEngine.Resources.Load("Prefabs1/Collection/" + collection, typeof(GameObject));
        CollectionList.Add(collection, Colli);
    }
    
    /// <summary>
    /// Inserts the collection.
    /// </summary>
    /// <param name="backgrounds">Backgrounds.</param>
    public void InsertCollection(Dictionary<string, GameObject> backgrounds)
    {
        // The pooled map replaces everything, including collections loaded one by one earlier.
        CollectionList.Clear();
        foreach (string key in backgrounds.Keys)
        {
            GameObject ob = backgrounds[key];
            if (!CollectionList.ContainsKey(key))
            {
                CollectionList.Add(key, ob);
            }
        }
    }
    
    /// <summary>
    /// Gets the collection.
    /// </summary>
    /// <returns>The collection.</returns>
    /// <param name="collection">Collection.</param>
    public MonoBehaviour GetCollection(string collection)
    {
        InsertCollection(collection);
        // This throws if the cached prefab is null.
        return CollectionList[collection].GetComponent<MonoBehaviour>();
    }

    /// <summary>
    /// Clear this instance.
    /// </summary>
    public void Clear()
    {
        CollectionList.Clear();
		// The old instance is left with a zero-length array, and the next GetInstance builds a new
		// full-size one.
		this.Obj = new GameObject[0];
        instance = null;
    }
}
