using UnityEngine;

/// <summary>
/// 라인파티 피격 이펙트
/// </summary>
public class Effect_hit_big : BaseUnityAni
{
	public Effect_hit_big()
	{
		// Only the type id is set; behaviour comes from BaseUnityAni.
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_hit_Big;
	}
}
