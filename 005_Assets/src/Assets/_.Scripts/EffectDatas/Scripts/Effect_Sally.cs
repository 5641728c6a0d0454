/*
 * A bonus effect that follows the pet rather than the player. Each Move pins it to the pet's
 * position shifted by the addX/addY/addZ offsets.
 */
using UnityEngine;

/// <summary>
/// 보너스 획득시 캔디셀리 나타남
/// </summary>
public class Effect_Sally : BaseParticle
{
	public Effect_Sally()
	{

	}

	public override void Move()
	{
		if (bInitDrawCk) return;

		// Reads `gameInfo.pet` with no null check, so a pet must exist whenever this effect moves.
		tempPostion = gameInfo.pet.t.position;
		tempPostion.x += addX;
		tempPostion.y += addY;
		tempPostion.z += addZ;
		transform.position = tempPostion;
	}
}
