using System.Collections.Generic;
using UnityEngine;

// The pool of the effects: GetPoolType hands out a resting instance of the type's prefab (or a new one) and
// shows it; DespawnPoolType hides it under the pool until it is asked for again. Types are BaseObject.Obj_Type ints.
public class ObjectPool : MonoBehaviour
{
	// The prefab of each type, by type id.
	public GameObject[] prefabs = new GameObject[0];

	private Dictionary<int, List<Transform>> despawned = new Dictionary<int, List<Transform>>();

	public Transform GetPoolType(int type)
	{
		Transform trans;
		List<Transform> list;
		if (despawned.TryGetValue(type, out list) && list.Count > 0)
		{
			trans = list[list.Count - 1];
			list.RemoveAt(list.Count - 1);
		}
		else
		{
			if (type < 0 || type >= prefabs.Length || prefabs[type] == null)
			{
				Debug.Log("ObjectPool: no prefab for " + (BaseObject.Obj_Type)type);
				return null;
			}
			GameObject obj = (GameObject)Instantiate(prefabs[type]);
			obj.name = prefabs[type].name;
			trans = obj.transform;
		}
		trans.gameObject.SetActive(true);
		return trans;
	}

	public void DespawnPoolType(int type, Transform trans)
	{
		trans.gameObject.SetActive(false);
		trans.parent = transform;

		List<Transform> list;
		if (!despawned.TryGetValue(type, out list))
		{
			list = new List<Transform>();
			despawned[type] = list;
		}
		list.Add(trans);
	}
}
