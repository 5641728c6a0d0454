/*
 * A jump effect placed 60 units behind the player when enabled. It is deactivated by
 * OnRemoveObject as soon as the player's state is anything other than OS_JUMP.
 */
using UnityEngine;

/// <summary>
/// 점프시 필드
/// </summary>
public class PlayJumpEffect_S : BaseEffect
{
	public PlayJumpEffect_S()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_PLAYJUMP_S;
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnRemoveObject()
	{
		// While bInitDrawCk is set, the effect is never removed here.
		if (bInitDrawCk) return;

		if (gameInfo.player == null) return;

		if (gameInfo.player.State_vaule != BaseObject.Obj_State.OS_JUMP)
		{
			ActiveFalse();
		}
	}

	void OnEnable()
	{
		// The bInitDrawCk check comes first here, before the GameInfo check. Only x is offset, so
		// a player at (300, 100, 5) gives (240, 100, 5).
		if (bInitDrawCk) return;

		if (gameInfo == null) return;

		if (gameInfo.player == null) return;

		tempPostion = gameInfo.player.t.position;
		tempPostion.x -= 60;
		t.position = tempPostion;
	}

}
