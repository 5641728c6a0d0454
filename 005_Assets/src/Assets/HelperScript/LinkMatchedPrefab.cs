/*
 * Component holding settings for linking map objects to prefabs: an asset database, lists of maps
 * and broken maps, a save path, a link mode and a pool of random IDs. RandomPool hands out numbers
 * that have not been used before, and IsLegacyMode reports linkMode 0.
 */
using UnityEngine;
using System.Collections.Generic;
using common.asset;

public class LinkMatchedPrefab : MonoBehaviour {
    /// <summary>
    /// Static, so Unity serialization ignores it and all instances share one value.
    /// </summary>
    [SerializeField]
    static public Object folder = null;
    [SerializeField]
    public AssetDB assetDB = null;
    [SerializeField]
    public List<GameObject> mapList = new List<GameObject>();
    [SerializeField]
    public string mapName = string.Empty;

    [SerializeField]
    public int linkMode = 1;

    [SerializeField]
    public string mapSavePath = "Assets/MapPrefabs";

    [SerializeField]
    public List<int> randomPool = new List<int>();
    [SerializeField]
    public System.Random random = new System.Random();


    /// <summary>
    /// Each read keeps drawing from [0, 100000000) until it gets a number not yet in randomPool,
    /// then records it there. Reading the property therefore grows the pool by one.
    /// </summary>
    public int RandomPool {
        get {
            int n = random.Next(0, 100000000);
            while (randomPool.Contains(n)) {
                n = random.Next(0, 100000000);
            }
            randomPool.Add(n);
            return n;
        }
    }

    [SerializeField]
    public List<GameObject> brokenMapList = new List<GameObject>();

    public bool IsLegacyMode() {
        return linkMode == 0;
    }
}
