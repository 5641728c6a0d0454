/*
 * An acceleration trail that follows the player. It stays only while the player is in OS_MOVE or
 * OS_MOVEEND and is removed during FEVER. Each OnRemoveObject call also runs Move, which re-pins
 * the effect behind the player.
 */
using UnityEngine;

/// <summary>
/// 가속 효과
/// </summary>
public class PlayMoveEffect : BaseEffect
{
	public PlayMoveEffect()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_MOVE;
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnRemoveObject()
	{
		if (bInitDrawCk) return;

		if (gameInfo.player == null) return;

		// Both move states keep the effect. Any other state deactivates it.
		switch (gameInfo.player.State_vaule)
		{
			case BaseObject.Obj_State.OS_MOVE:
			case BaseObject.Obj_State.OS_MOVEEND:

				break;
			default:

				ActiveFalse();
				break;
		}

		// FEVER removes the effect even in a move state.
		if (gameInfo.GameState == GameInfo.GS_State.GS_FEVER)
		{
			ActiveFalse();
		}

		Move();
	}

	/// <summary>
	/// Nothing moves until StartCk is set.
	/// </summary>
	public override void Move()
	{
		if (bInitDrawCk) return;
		if (!StartCk) return;
		if (gameInfo.player == null) return;

		tempPostion = gameInfo.player.transform.position;
		// A player at (400, 100) puts the effect at (365, 110, -12).
		tempPostion.x -= 35;
		tempPostion.y += 10;
		tempPostion.z = -12; // -12  그림에 대한 뎁스
		/// Z의 위치값이 맞지 않으셔서 -12주었습니다.
		t.position = tempPostion;
	}
}
