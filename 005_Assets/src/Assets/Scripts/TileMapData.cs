/*
 * ScriptableObject asset holding normal and fever map lists; TileLoader's bundle load reads its
 * mapList.
 */
using System.Collections.Generic;

using UnityEngine;

public class TileMapData : ScriptableObject {
	public List<TileMapInfo> mapList = new List<TileMapInfo>();
	public List<TileMapInfo> feverMapList = new List<TileMapInfo>();
}
