/*
 * Background object whose Unity animation, on the AniID child, plays once when it scrolls left of
 * x 800. ReStart refreshes its per-map sprite data and rearms that one-shot.
 */
using UnityEngine;
using common.util;
using LitJson;

public class BaseObjUnityAni : Earth
{
	private MultiSortedDictionary<VariousData.Map_Mode ,string> tempList;

	public GameObject AniID;
	
	protected bool playOne;
	public string AniName;
	
	protected float randYPos;
	protected Vector3 pos;
	protected RaceManager raceManager;
	
	public override void Init()
	{
		base.Init();
		playOne = false;
		
		// Falls back to the AniID sprite only when no sprite is already set.
		if(Sprite == null)
			Sprite = AniID.GetComponent<tk2dSprite>();
	}

	public override void ReStart()
	{
		base.ReStart();
		tempList = VariousData.GetInstance().ObjTypeImageChangeDataList[(Obj_Type)TypeObj];
		SpriteNameList = tempList[gameInfo.MapMode];
		if(SpriteNameList == null)
			return;
		
		if(SpriteNameList.Count == 0)
			return;
		playOne = false;
	}
	public override void OnRemoveObject()
	{
		if(transform.position.x < 800 && !playOne)
		{
				playOne = true;
			AniID.transform.animation.PlayEx(AniName);
		}
	}
}
