/*
 * Keeps a serializable map from string keys to lists of Unity objects as two parallel lists:
 * keyList holds each key once, and valueList holds that key's AssetBuilderValue at the same index.
 * Add creates the pair on a key's first use and then appends. Get and ContainKey find a key by
 * linear search. Clear empties both lists together so their indexes stay aligned.
 */
using UnityEngine;

using System;
using System.Collections.Generic;



[Serializable]
public class AssetBuilderData
{
    [SerializeField]
    public UnityEngine.Object obj;

    public AssetBuilderData(UnityEngine.Object obj0)
    {
        obj = obj0;
    }
}



[Serializable]
public class AssetBuilderValue
{
    [SerializeField]
    public List<AssetBuilderData> valueList = new List<AssetBuilderData>();
}

public class AssetBuilder : MonoBehaviour
{
    [SerializeField] 
    public int gameModeSel;
    [SerializeField]
    public int[] versionArray;
    [SerializeField]
    public int[] sizeArray;

    [SerializeField]
    public List<AssetBuilderValue> valueList = new List<AssetBuilderValue>();
    [SerializeField]
    public string version = "1.0";

    [SerializeField]
    public List<string> keyList = new List<string>();
    
    public void Add(string key, UnityEngine.Object value0, int fileSize)
    {
        int index = keyList.IndexOf(key);
        if (index < 0)
        {
            keyList.Add(key);
            valueList.Add(new AssetBuilderValue());
            // After the append the new key is the last entry, so this lookup returns keyList.Count
            // - 1.
            index = keyList.IndexOf(key);
        }

        valueList[index].valueList.Add(new AssetBuilderData(value0));
    }

    public void Add(string key, List<UnityEngine.Object> list)
    {
        int index = keyList.IndexOf(key);
        if (index < 0)
        {
            keyList.Add(key);
            valueList.Add(new AssetBuilderValue());
            index = keyList.IndexOf(key);
        }

        // Objects are appended after any already stored under the key, and duplicates are kept.
        foreach (UnityEngine.Object each in list)
            valueList[index].valueList.Add(new AssetBuilderData(each));
    }

    public AssetBuilderValue Get(string key)
    {
        int index = keyList.IndexOf(key);
        if (index < 0)
            return null;
        // Returns null rather than throwing when valueList holds fewer entries than keyList.
        if (valueList.Count <= index)
        {
            return null;
        }

        return valueList[index];
    }

    public bool ContainKey(string key)
    {
        int index = keyList.IndexOf(key);
        return index >= 0;
    }

    public void Clear()
    {
        keyList.Clear();

        foreach (AssetBuilderValue each in valueList)
        {
            each.valueList.Clear();
        }
        valueList.Clear();

    }
}
