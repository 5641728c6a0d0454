using UnityEngine;

/// <summary>
/// 아이스 플래시 w 파티클
/// </summary>
public class Effect_Wind_01 : BaseParticle
{
	public Effect_Wind_01()
	{
		// Only the type id differs; all behaviour comes from BaseParticle.
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_Wind_01;
	}
}
