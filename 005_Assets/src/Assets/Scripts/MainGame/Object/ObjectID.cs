// Items a pet makes, as pool ids (BaseObject.Obj_Type ints) for BaseGameManager.OnGameObject.
public enum ObjectID
{
	TIME_GIANT = (int)BaseObject.Obj_Type.OT_Giant,
	ITEMDASH = (int)BaseObject.Obj_Type.OT_DashItem,
	BONUSTIME = (int)BaseObject.Obj_Type.OT_BonusItem,
	COINPOWERUP = (int)BaseObject.Obj_Type.OT_CoinUpgrade,
	STARPOWERUP = (int)BaseObject.Obj_Type.OT_StarUpgrade,
	MAGNET = (int)BaseObject.Obj_Type.OT_Magnet,
	SPEEDUP = (int)BaseObject.Obj_Type.OT_RunFast,
	STAMINA = (int)BaseObject.Obj_Type.OT_TimeBonus
}
