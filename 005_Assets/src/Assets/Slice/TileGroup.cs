/*
 * Component recording a tile group's width, its string ID and the TileInfo components that belong
 * to it.
 */
using UnityEngine;
using System.Collections.Generic;
using common.asset;

public class TileGroup : MonoBehaviour {
    
    [SerializeField]
    public float width = 0;
    [SerializeField]
    public string tileID;
    [SerializeField]
    public List<TileInfo> tileInfoList = new List<TileInfo>();
    
}
