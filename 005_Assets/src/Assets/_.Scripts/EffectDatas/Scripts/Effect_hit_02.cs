/*
 * A hit effect that jumps to the player's position plus offsets on enable and plays its "hit2"
 * clip. It deactivates once OnRemoveObject finds that clip no longer playing. `ani` must be
 * assigned in the inspector.
 */
using UnityEngine;

/// <summary>
/// 라인파티 피격 이펙트
/// </summary>
public class Effect_hit_02 : BaseEffect
{
	public Effect_hit_02()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_hit_02;
	}

	public Animation ani;

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// Deactivation is the only thing done here. Position is not updated while the clip runs.
	/// </summary>
	public override void OnRemoveObject()
	{
		if (!ani.IsPlayingEx("hit2"))
		{
			ActiveFalse();
		}
	}

	public void OnEnable()
	{
		if (gameInfo == null) 
			gameInfo = GameInfo.GetInstance();

		if (gameInfo.player == null) return;

		// Any position set before enabling is overwritten by the player-relative position.
		tempPostion = gameInfo.player.t.position;
		tempPostion.x += addX;
		tempPostion.y += addY;
		tempPostion.z += addZ;
		transform.position = tempPostion;

		ani.Play("hit2");

	}
}
