using UnityEngine;

/// <summary>
/// 라인파티 피격 이펙트
/// </summary>
public class Effect_hit : Basetk2d
{
	public Effect_hit()
	{
		// Only the type id is set; behaviour comes from Basetk2d.
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_hit;
	}

}
