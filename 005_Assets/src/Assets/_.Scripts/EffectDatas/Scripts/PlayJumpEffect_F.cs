/*
 * A jump acceleration effect that glues itself to the player each OnRemoveObject call. It
 * deactivates when the assigned UnitAni object's "jump_f_01" clip is reported as no longer
 * playing.
 */
using UnityEngine;

/// <summary>
/// 점프시 가속효과
/// </summary>
public class PlayJumpEffect_F : BaseEffect
{
	public GameObject UnitAni;

	public PlayJumpEffect_F()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_PLAYJUMP_F;
	}

	public override void Start()
	{
		base.Start();
	}

	public override void OnRemoveObject()
	{
		if (bInitDrawCk) return;

		if (gameInfo.player == null) return;

		// The position is copied before the check, so the effect sits on the player during its
		// final frame too.
		t.position = gameInfo.player.t.position;

		if (!UnitAni.transform.animation.IsPlayingEx("jump_f_01"))
		{
			ActiveFalse();
		}
	}
}
