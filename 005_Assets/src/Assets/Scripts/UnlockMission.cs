/*
 * Serializable group of interchangeable map prefabs; TileLoader picks one at random from each
 * group.
 */
using System.Collections.Generic;

using UnityEngine;

[System.Serializable]
public class TileMapInfo {
	[SerializeField]
	public List<UnityEngine.GameObject> maps = new List<UnityEngine.GameObject>();
}
