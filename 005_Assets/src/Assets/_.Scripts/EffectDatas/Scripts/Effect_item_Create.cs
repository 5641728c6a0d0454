using UnityEngine;

/// <summary>
/// 귀여운 드레슬 아이템 생성시 노란탄생 파티클
/// </summary>
public class Effect_item_Create : BaseParticle
{
	public GameObject CreateItem;

	public Effect_item_Create()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_Item_Create;
	}

	public override void Move()
	{
		// With no item assigned the effect stays where it is.
		if (CreateItem == null)
			return;

		if (bInitDrawCk) return;

		// Tracks the created item's position on every move.
		transform.position = CreateItem.transform.position;
	}
}
