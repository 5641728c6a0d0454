using UnityEngine;
using LitJson;
using common.serialize;
using RankingNguiExtension;

public class BronzeCoin : Jewel
{
	public BronzeCoin()
	{
		TypeObj = (int)Obj_Type.OT_BronzeCoin;
	}
}
