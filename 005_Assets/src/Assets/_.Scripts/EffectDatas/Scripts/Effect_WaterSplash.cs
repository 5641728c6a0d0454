/*
 * A sprite-animated splash that, each time it is enabled, snaps to the player's horizontal
 * position at a fixed height and restarts its animation. Its TypeObj tag is set in the
 * constructor.
 */
using UnityEngine;

/// <summary>
/// 캔디맨 시작 물방울
/// </summary>
public class Effect_WaterSplash : Basetk2d
{
	public Effect_WaterSplash()
	{
		TypeObj = (int)BaseObject.Obj_Type.OT_Effect_WaterSplash;
	}

	protected override void OnEnable()
	{
		if (gameInfo == null)
			gameInfo = GameInfo.GetInstance();

		if (gameInfo.player == null) return;

		if (bInitDrawCk) return;

		// Both components are looked up again on every enable instead of being cached once.
		Tk2Sprite = gameObject.GetComponent<tk2dSprite>();
		aAni = Tk2Sprite.transform.GetComponent<tk2dSpriteAnimator>();

		// If the animator is still playing from a previous use, ActiveFalse is called. Execution
		// then continues to the positioning and PlayAni below.
		if (aAni.Playing)
		{
			ActiveFalse();
		}

		tempPostion = gameInfo.player.t.position;
		tempPostion.x += addX;
		// Height is fixed at 20 rather than offset from the player. For example, a player at y 150
		// still gets the splash at y 20.
		tempPostion.y = 20;
		tempPostion.z += addZ;
		transform.position = tempPostion;

		PlayAni();
	}
}
