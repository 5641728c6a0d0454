/*
 * A jump effect that appears slightly behind and above the player and stays only while the player
 * is in OS_JUMP1. OnEnable places it. OnRemoveObject deactivates it once the player's state moves
 * on.
 */
using UnityEngine;

/// <summary>
/// 점프시 필드
/// </summary>
public class PlayJumpEffect_2 : BaseEffect
{
	private PlayJumpEffect_2()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_PLAYJUMP_2;
	}

	public override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// The effect is not repositioned while it lives, only removed. State values other than
	/// OS_JUMP1 end it.
	/// </summary>
	public override void OnRemoveObject()
	{
		if (bInitDrawCk) return;

		if (gameInfo.player == null) return;

		if (gameInfo.player.State_vaule != BaseObject.Obj_State.OS_JUMP1)
		{
			ActiveFalse();
		}
	}
	void OnEnable()
	{
		// Unlike sibling effects, this one does not fetch GameInfo when it is null. It simply
		// skips placement.
		if (gameInfo == null) return;

		if (gameInfo.player == null) return;

		if (bInitDrawCk) return;

		tempPostion = gameInfo.player.t.position;
		// Offsets are fixed. A player at (300, 100) gives the effect (250, 130), with z unchanged.
		tempPostion.x -= 50;
		tempPostion.y += 30;
		transform.position = tempPostion;
	}
}
