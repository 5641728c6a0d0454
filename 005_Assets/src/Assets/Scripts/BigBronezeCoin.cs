using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BigBronezeCoin : BigBaseCoin
{
	public BigBronezeCoin()
	{
		TypeObj = (int)Obj_Type.OT_BigBronezeCoin;
	}
}
