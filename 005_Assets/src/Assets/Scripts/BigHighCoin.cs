using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BigHighCoin : BigBaseCoin
{	
	public BigHighCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigHighCoin;
	}
}
