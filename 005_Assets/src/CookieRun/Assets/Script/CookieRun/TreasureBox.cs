/*
 * Spawns a treasure box and scores it when the player touches it. DropDown clones the root object
 * under a parent, plays the clone's drop animation and picks a sprite by level. OnTriggerEnter
 * hides the box on contact with the player and adds a reward that grows with the shared GameInfo
 * count of collected boxes.
 */
using UnityEngine;

public class TreasureBox : MonoBehaviour {

    public Transform root;
    public tk2dSprite sprite;
    string[] SPRITE_LIST = { "00_00", "00_01", "01_00", "01_01", "01_02", "02_00", "02_01", "02_02", "02_03", "03_00" };
	GameInfo gameInfo;

    public void DropDown(Transform parent,int nextLevel)
    {
        GameObject clone = Object.Instantiate(root.gameObject, root.position, root.rotation) as GameObject;
        clone.transform.parent = parent;
        clone.GetComponentInChildren<TreasureBox>().animation.CrossFadeEx("Boss_00");
        // nextLevel is 1-based, so only 1 to 10 index SPRITE_LIST. The sprite changed here is this
        // component's own field, not one on the clone.
        sprite.SetSprite(SPRITE_LIST[nextLevel-1]);
		ck = true;
    }

	bool ck=false;
    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Ball"))
		{
			if(ck)return;
        }
		if (c.CompareTag("Player"))
		{
			root.gameObject.SetActive(false);
			if(gameInfo==null)gameInfo = GameInfo.GetInstance();
			gameInfo.TreasureBoxCnt++;
			// The count is capped at 10. The third box pays 3×TREASURE, and every box after the
			// tenth pays 10×TREASURE.
			if(gameInfo.TreasureBoxCnt>10)gameInfo.TreasureBoxCnt=10;
			CharFontEffectPool.Instance.StartEffect("txt_treasure",GameData.TREASURE * gameInfo.TreasureBoxCnt);
			
			
			gameInfo.CurCandyScore += (GameData.TREASURE * gameInfo.TreasureBoxCnt);
			gameInfo.HitScore += (GameData.TREASURE * gameInfo.TreasureBoxCnt);
			
			// Any earlier mini-score effect is posted first. A new one is then spawned at a fixed
			// position and shown with the running HitScore.
			if(gameInfo.effect_Miniscore!=null)
				gameInfo.effect_Miniscore.PostEffect();
			gameInfo.effect_Miniscore=
				BaseGameManager.Instance.OnGameEffect((int)BaseGameManager.GOBJ_TYPE.EFFECT_MINISCORE, new Vector3(500, 300, -20)).GetComponent<Effect_MiniScore>();
			gameInfo.effect_Miniscore.OnMiniScoreEffect(gameInfo.HitScore,true);
		}

	}

}
