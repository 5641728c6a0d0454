using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BigSilverCoin : BigBaseCoin
{	
	public BigSilverCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigSilverCoin;
	}
}
