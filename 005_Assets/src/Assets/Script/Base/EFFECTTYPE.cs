// Effects of a coin (Jewel), as pool ids (BaseObject.Obj_Type ints) for BaseGameManager.OnGameEffect.
public enum EFFECTTYPE
{
	UPGRADE_JEWEL = (int)BaseObject.Obj_Type.OT_Effect_Up,
	COIN_EFFECT = (int)BaseObject.Obj_Type.OT_Effect_CoinGet
}
