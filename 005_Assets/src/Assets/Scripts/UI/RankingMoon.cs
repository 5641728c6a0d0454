/*
 * Supplies the ui_ch_03 sprite names to RankingUI. The order base.Start, fill names, then Init is
 * required, because Init reads SpriteArr.
 */
using UnityEngine;

public class RankingMoon : RankingUI {
	public override void Start()
	{	
		base.Start();
		SpriteArr[0] = "Sprite (ui_ch_03)";
		SpriteArr[1] = "Sprite (ui_ch_03s)";
		SpriteArr[2] = "Sprite (ui_img_01)";
		SpriteArr[3] = "Sprite (ui_img_02)";
		SpriteArr[4] = "Sprite (ui_img_05)";
		SpriteArr[5] = "Sprite (ui_num1)";
		SpriteArr[6] = "Sprite (ui_num2)";
		SpriteArr[7] = "Sprite (ui_num3)";
		SpriteArr[8] = "Sprite (ui_num4)";
		Init();
	}
}
