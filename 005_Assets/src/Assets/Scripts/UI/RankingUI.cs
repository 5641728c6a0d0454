/*
 * Drives one character's ranking panel from GameInfo.RankingList. Subclasses fill SpriteArr with
 * nine child names and call Init. Init binds the sprites by name, hides them all, then shows
 * sprites 0 and 2 for the selected character or sprite 1 for others. Each frame, OnRanking moves
 * the panel along x by rank. For the selected character only, it also shows the matching number
 * sprite, 5 to 8.
 */
using UnityEngine;
using System.Collections;

public class RankingUI : MonoBehaviour {
	public Charactor_TYPE CharactorType;
	#region Variable
	
	protected GameInfo gameInfo;

    protected Transform t;
	protected string[] SpriteArr;
	private Color color;
	/// <summary>
	/// Slots follow SpriteArr order; index 4 is the one TrampleEvetCrt shows.
	/// </summary>
	protected tk2dSprite[] sprite = new tk2dSprite[9];
	protected Vector3 tempVector3 = new Vector3(0f,0f,0f);

	#endregion
	
	public virtual void Start()
	{
		gameInfo = GameInfo.GetInstance();
		t =transform;
		SpriteArr = new string[9];
		int childCount = gameObject.transform.childCount;
		for(int i=0;i<childCount;++i)
		{	sprite[i] = gameObject.transform.GetChild(i).GetComponent<tk2dSprite>();}
	}
	void Update () {
		OnRanking();
	}

	public void Init()
	{
		int number = 0;
		foreach( string Sp in SpriteArr )
		{
			sprite[number] = gameObject.transform.FindChild(Sp).GetComponent<tk2dSprite>();
			number++;
		}
		
        int childCount = gameObject.transform.childCount;
        for(int i=0;i<childCount;++i)
        {
			color = sprite[i].color;
			color.a = 0;
			sprite[i].color = color;
        }
		if(gameInfo.Charactor_vaule == CharactorType) 
		{
			color = sprite[0].color;
			color.a = 1;
			sprite[0].color = color;
			color = sprite[2].color;
			color.a = 1;
			sprite[2].color = color;
		}
		else
		{
			color = sprite[1].color;
			color.a = 1;
			sprite[1].color = color;
		}
	}
	
	public void TrampleEvetCrt()
	{
		color = sprite[4].color;
		color.a = 1;
		sprite[4].color = color;
		StartCoroutine(sprietView(4, 3.0f, 0f));
	}
	
    public IEnumerator sprietView(int Index, float time, float show)
    {
		while(true)
		{
			time -= Time.deltaTime;
			if( time < 0 )
			{
				color = sprite[Index].color;
				// Example: TrampleEvetCrt passes 3.0 s and 0, so sprite 4 returns to alpha 0 after
				// about three seconds of frames.
				color.a = show;
				sprite[Index].color = color;
				yield break ;
			}
			yield return null;
		}
    }
	public void OnRanking()
	{	
		if (gameInfo == null)
			return;
		if (gameInfo.RankingList == null)
			return;
		if (!gameInfo.RankingList.ContainsKey(CharactorType))
			return;
		
		for(int i=5;i<9;++i)
		{
			if(gameInfo.Charactor_vaule == CharactorType)
			{
				color = sprite[i].color;
				color.a = 0;
				sprite[i].color = color;
			}
		}
		switch(gameInfo.RankingList[CharactorType])
		{
			case 1:
				tempVector3.x = 240f; 
				if(gameInfo.Charactor_vaule == CharactorType)
				{
					color = sprite[5].color;
					color.a = 1;
					sprite[5].color = color;
				}
			break;
			case 2:
				tempVector3.x = 160f; 
				if(gameInfo.Charactor_vaule == CharactorType)
				{
					color = sprite[6].color;
					color.a = 1;
					sprite[6].color = color;
				}
			break;
			case 3:
				tempVector3.x = 75f; 
				if(gameInfo.Charactor_vaule == CharactorType)
				{
					color = sprite[7].color;
					color.a = 1;
					sprite[7].color = color;
				}
			break;
			case 4:
				// tempVector3.x is reset to 0 at the end of each call, so rank 4 leaves the panel
				// at x 0; ranks 1 to 3 give 240, 160 and 75.
				t.localPosition = tempVector3;
				if(gameInfo.Charactor_vaule == CharactorType)
				{
					color = sprite[8].color;
					color.a = 1;
					sprite[8].color = color;
				}
			break;
		}
		t.localPosition = tempVector3;
		tempVector3.x = 0f; 

		
		// The PC_TRAMP_EVENT entry holds a character value. The matching panel removes it, so the
		// event shows once.
		if (gameInfo.RankingList.ContainsKey(Charactor_TYPE.PC_TRAMP_EVENT))
		{         		
			if( gameInfo.RankingList[Charactor_TYPE.PC_TRAMP_EVENT] == (int)CharactorType)
		    {	
				gameInfo.RankingList.Remove( Charactor_TYPE.PC_TRAMP_EVENT);
				TrampleEvetCrt();
		    }
			
	
		}
	} 
}
