/*
 * Ground or background piece. On ReStart it looks up sprite data for its object type and the
 * current map mode in VariousData and applies it.
 */
using UnityEngine;
using common.util;
using System.Collections.Generic;

public class Earth : BaseObject
{
    protected tk2dSprite Sprite;
    protected string FileName;
    protected MultiSortedDictionary<VariousData.Map_Mode, string> imageTable;
    protected List<string> SpriteNameList;

    public override void Init()
    {
        base.Init();
        Sprite = t.GetComponent<tk2dSprite>();
    }

    public override void ReStart()
    {
        imageTable = VariousData.GetInstance().ObjTypeImageChangeDataList[(Obj_Type)TypeObj];
        SpriteNameList = imageTable[gameInfo.MapMode];

        if (SpriteNameList == null)
            return;

		// The list holds collection-name, sprite-name pairs. Each pair is applied in turn, so the
		// last pair decides the sprite.
		for(int i=0,iMax=SpriteNameList.Count;i<iMax;i+=2){
			FileName = SpriteNameList[i+1];

            Sprite.SetSprite((tk2dSpriteCollectionData)CommonResource.GetInstance().GetCollection(SpriteNameList[i]), FileName);
		}
    }
}
