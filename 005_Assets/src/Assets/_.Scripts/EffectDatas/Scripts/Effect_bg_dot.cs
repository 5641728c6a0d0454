/*
 * A background dot effect. Every time it is enabled, it shifts itself relative to wherever it
 * currently sits.
 */
using UnityEngine;

/// <summary>
/// FEVER배경 점 이펙트
/// </summary>
public class Effect_bg_dot : BaseParticle
{
	public Effect_bg_dot()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_bg_dot;
	}

	void OnEnable()
	{
		if (bInitDrawCk) return;

		// The offset is added to the current position, not to a fixed origin. For example, an
		// effect at (0, 0) moves to (800, 400) with z forced to -13.
		tempPostion = transform.position;
		tempPostion.x += 800;
		tempPostion.y += 400;
		tempPostion.z = -13;
		transform.position = tempPostion;
	}

}
