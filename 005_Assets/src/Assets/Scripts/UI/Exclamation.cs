/*
 * Every frame picks which of two child sprites is visible from the selected character's entry in
 * GameInfo.RankingList. Rank 4 shows ui_img_04 and hides ui_img_03; any other rank does the
 * reverse.
 */
using UnityEngine;

public class Exclamation : MonoBehaviour {
	private GameInfo gameInfo;
	private Color color;
	private tk2dSprite[] sprite = new tk2dSprite[2];
	void Start () 
	{
		sprite[0] = gameObject.transform.FindChild("Sprite (ui_img_03)").GetComponent<tk2dSprite>();
		sprite[1] = gameObject.transform.FindChild("Sprite (ui_img_04)").GetComponent<tk2dSprite>();
		gameInfo = GameInfo.GetInstance();
	}

	void Update () {
		OnRanking();
	}
	
	private void OnRanking()
	{	
		// With no entry for the selected character, both sprites keep their current alpha.
		if (!gameInfo.RankingList.ContainsKey(gameInfo.Charactor_vaule)){
			return;
		}
		
	
		if(gameInfo.RankingList[gameInfo.Charactor_vaule]==4)
		{	
			color = sprite[0].color;
			color.a = 0;
			sprite[0].color = color;
			color = sprite[1].color;
			color.a = 1;
			sprite[1].color = color;	
		}
		else 
		{	
			color = sprite[0].color;
			color.a = 1;
			sprite[0].color = color;
			color = sprite[1].color;
			color.a = 0;
			sprite[1].color = color;		
		}
		
	} 
}
