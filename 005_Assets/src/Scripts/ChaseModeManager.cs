using System.Collections.Generic;

// The chase parameters of the maps that are chase maps, by map index (TileLoader's section order):
// RaceManager asks Get(index) when a map comes in; null means no chase there. The first commit holds no chase
// table: the values below are made up, a few maps of rising difficulty.
public class ChaseModeManager
{
	private static ChaseModeManager instance = null;

	private Dictionary<int, ChaseModeData> chaseMaps = new Dictionary<int, ChaseModeData>();

	public static ChaseModeManager GetInstance()
	{
		if (instance == null)
		{
			instance = new ChaseModeManager();
		}
		return instance;
	}

	public void Init()
	{
		chaseMaps.Clear();
		// front, back runners; front actions 1-4 (cumulative %); front regen min, max; surprised; rear regen min, max; other
		chaseMaps[1] = new ChaseModeData(1, 1, 40, 70, 90, 100, 1.0f, 2.0f, 1, 2.0f, 3.0f, false);
		chaseMaps[3] = new ChaseModeData(2, 1, 30, 60, 85, 100, 0.8f, 1.6f, 2, 1.5f, 2.5f, false);
		chaseMaps[5] = new ChaseModeData(2, 2, 20, 50, 80, 100, 0.6f, 1.2f, 2, 1.0f, 2.0f, true);
		chaseMaps[7] = new ChaseModeData(3, 2, 10, 40, 70, 100, 0.5f, 1.0f, 3, 1.0f, 1.5f, true);
	}

	public ChaseModeData Get(int mapIndex)
	{
		ChaseModeData data;
		return chaseMaps.TryGetValue(mapIndex, out data) ? data : null;
	}
}
