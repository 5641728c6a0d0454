namespace GameDefine {
	// Effects of the pickups (Candy, Checkpoint, Diamond, FEVER), as pool ids (BaseObject.Obj_Type ints).
	public enum EffectEnum {
		CheckPoint_Effect = (int)BaseObject.Obj_Type.OT_Effect_Get_Goal,
		Diamond_Effect = (int)BaseObject.Obj_Type.OT_Effect_James_diamond,
		EffectCoin_Get = (int)BaseObject.Obj_Type.OT_Effect_CoinGet,
		GameFever_Effect = (int)BaseObject.Obj_Type.OT_Effect_Item_Get,
		UpgradeCandy_Effect = (int)BaseObject.Obj_Type.OT_Effect_Up,
		UpgradeCandy_Coin_Effect = (int)BaseObject.Obj_Type.OT_Effect_Item_Create
	}
}
