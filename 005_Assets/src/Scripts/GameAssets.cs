/*
 * A MonoBehaviour that registers with Singleton<GameAssets> while enabled and exposes two AssetDB
 * fields through getters and the static Instance.
 */
using UnityEngine;
using common.util;
using common.asset;

public class GameAssets : MonoBehaviour
{
    public AssetDB tileAssetDB;

	public AssetDB effectAssetDB;

	private void OnEnable()
    {
        Singleton<GameAssets>.OnEnable(this);
    }

	private void OnDisable()
    {
		// Both databases are cleared before unregistering, so they must be assigned or OnDisable
		// throws NullReferenceException.
		tileAssetDB.Clear();
		effectAssetDB.Clear();

        Singleton<GameAssets>.OnDisable(this);
    }

	public static GameAssets Instance
    {
        get
        {
			return Singleton<GameAssets>.Instance;
        }
    }

	public AssetDB GetTileAssetDB()
    {
		return tileAssetDB;
    }

	public AssetDB GetEffectAssetDB()
	{
		return effectAssetDB;
	}
}
