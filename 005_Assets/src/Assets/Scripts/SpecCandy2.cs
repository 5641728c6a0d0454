// The second lollipop of a boss hit (BallCtrl), worth more.
public class SpecCandy2 : SpecCandy1
{
	public SpecCandy2()
	{
		TypeObj = (int)Obj_Type.OT_SpecCandy2;
		specCandy = 160f;
		sound = GameDefine.GameSound.game_candy_lolliB;
	}
}
