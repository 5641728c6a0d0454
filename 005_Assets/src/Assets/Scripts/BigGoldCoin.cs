using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BigGoldCoin : BigBaseCoin
{	
	public BigGoldCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigGoldCoin;
	}
}
