// Stand-in for NGUI: UIPanel (2.x), with the game's patches Init and renderQueueMap.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector4 clipRange = Vector4.zero;

	// Patch: the render queue of each material the panel draws.
	public Dictionary<Material, int> renderQueueMap = new Dictionary<Material, int>();

	public Transform cachedTransform
	{
		get { return transform; }
	}

	// Patch: gives each material of the panel's widgets its render queue, in order from 3000.
	public void Init()
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
		{
			Material mat = w.material;
			if (mat != null && !renderQueueMap.ContainsKey(mat))
			{
				renderQueueMap[mat] = 3000 + renderQueueMap.Count;
			}
		}
	}
}
