using System.Collections.Generic;
using UnityEngine;

namespace common.asset
{
	/// <summary>
	/// A set of named assets (tiles, effects) the game registers as it loads them; Clear() drops them all.
	/// </summary>
	public class AssetDB : ScriptableObject
	{
		public List<AssetInfo> assets = new List<AssetInfo>();

		public void Clear()
		{
			assets.Clear();
		}
	}

	/// <summary>One named asset of an AssetDB.</summary>
	[System.Serializable]
	public class AssetInfo
	{
		public string name;
		public Object asset;
	}
}
