using UnityEngine;

/// <summary>
/// 보너스 획득시 캔디셀리 나타남
/// </summary>
public class Effect_Sally_Newyear : Effect_Sally
{
	public Effect_Sally_Newyear()
	{
		// Only the type id differs; movement follows the pet through Effect_Sally.Move.
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_Sally_Newyear;
	}

}
