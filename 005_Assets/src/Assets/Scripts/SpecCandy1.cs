using UnityEngine;

// The lollipop a boss drops when the ball hits it (BallCtrl): it rolls (Throw), then counts its score once.
public class SpecCandy1 : BaseCandy
{
	protected float specCandy = 135f;
	protected GameDefine.GameSound sound = GameDefine.GameSound.game_candy_lolliA;

	public SpecCandy1()
	{
		TypeObj = (int)Obj_Type.OT_SpecCandy1;
	}

	public override void OnRemoveObject()
	{
		base.OnRemoveObject();

		if (candyAniPlay && !anim.isPlaying)
		{
			candyAniPlay = false;
			SpecCandyTrigger();
		}
	}

	private void SpecCandyTrigger()
	{
		if (gameInfo.IsCurDie(gameInfo.player.State_vaule))
		{
			return;
		}

		FadeOut(0.02f);
		gameInfo.CurCandyScore += specCandy;
		gameInfo.BonusTimeScore += specCandy;
		SoundPlay(sound);
	}
}
