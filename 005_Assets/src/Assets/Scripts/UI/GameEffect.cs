/*
 * Shows one bonus effect at a time above this object. Init must run first: it looks up one child
 * object per BONUSTYPE, caches each child's GameEffectChaild and hides them all. EffectAction then
 * hides every effect and places the chosen one 320 right and 380 up from this object at z -15. It
 * activates that effect and plays its animation. For boost-type bonuses it also plays the boost
 * sound.
 */
using UnityEngine;

public class GameEffect : MonoBehaviour {
	public enum BONUSTYPE{
              BN_PERFECT,
              BN_NPC_TRAMPLE,
              BN_FIRSTTIME,
              BN_GOODSTART,
              BN_COMBO,  
              BN_DOUBLE,    
              BN_LUCKY,     
              BN_OVERTAKE,   
              BN_Coin_Magic,
              BN_Coin_Upgrade,
              BN_Giant ,
              BN_TimeBonus,
              BN_Goldx2,
              BN_Last_Spurt ,
              BN_Magnet ,
              BN_Relay,
              BN_Revive ,
              BN_Score_Plus,
              BN_Shield ,
              BN_Sprint ,
              BN_Star_Magic ,
              BN_Star_Upgrade,
              BN_Start_Dash ,
              BN_TOTAL,
    }
	Transform t;
	Vector3 tempVector3;
	GameInfo gameInfo;
	private float x=320f, y=380f;
	
	private BONUSTYPE m_BousType;
	/// <summary>
	/// Indexed by BONUSTYPE. BN_TOTAL is both the array size and the loop bound, so a new bonus
	/// must go before BN_TOTAL and get a child lookup in Init.
	/// </summary>
	private GameObject[] Effect = new GameObject[(int)BONUSTYPE.BN_TOTAL]; 
	private GameEffectChaild[] component = new GameEffectChaild[(int)BONUSTYPE.BN_TOTAL]; 
	private GameSoundBehaviour gameSoundBehaviour;
	public void Init()
	{
		t = transform;
		gameInfo = GameInfo.GetInstance();
		Effect[(int)BONUSTYPE.BN_PERFECT]=t.FindChild("Perfect").gameObject;
		Effect[(int)BONUSTYPE.BN_NPC_TRAMPLE]=t.FindChild("Hit").gameObject;
		Effect[(int)BONUSTYPE.BN_FIRSTTIME]=t.FindChild("First").gameObject;
		Effect[(int)BONUSTYPE.BN_GOODSTART]=t.FindChild("GoodStart").gameObject;
		Effect[(int)BONUSTYPE.BN_COMBO]=t.FindChild("Combo").gameObject;
		Effect[(int)BONUSTYPE.BN_DOUBLE]=t.FindChild("Double").gameObject;
		Effect[(int)BONUSTYPE.BN_LUCKY]=t.FindChild("Lucky").gameObject;
		// BN_OVERTAKE reuses the Perfect child, so both bonuses show the same object; BN_TimeBonus
		// likewise shares the Giant child below.
		Effect[(int)BONUSTYPE.BN_OVERTAKE]=t.FindChild("Perfect").gameObject;
		Effect[(int)BONUSTYPE.BN_Coin_Magic]=t.FindChild("Coin_magic").gameObject;
		Effect[(int)BONUSTYPE.BN_Coin_Upgrade]=t.FindChild("Coin_Upgrade").gameObject;
		Effect[(int)BONUSTYPE.BN_Giant]=t.FindChild("Giant").gameObject;
		Effect[(int)BONUSTYPE.BN_Goldx2]=t.FindChild("Goldx2").gameObject;
		Effect[(int)BONUSTYPE.BN_Last_Spurt]=t.FindChild("Last_Spurt").gameObject;
		Effect[(int)BONUSTYPE.BN_Magnet]=t.FindChild("Magnet").gameObject;
		Effect[(int)BONUSTYPE.BN_Relay]=t.FindChild("Relay").gameObject;
		Effect[(int)BONUSTYPE.BN_Revive]=t.FindChild("Revive").gameObject;
		Effect[(int)BONUSTYPE.BN_Score_Plus]=t.FindChild("Score_Plus").gameObject;
		Effect[(int)BONUSTYPE.BN_Shield]=t.FindChild("Shield").gameObject;
		Effect[(int)BONUSTYPE.BN_Sprint]=t.FindChild("Sprint").gameObject;
		Effect[(int)BONUSTYPE.BN_Star_Magic]=t.FindChild("Star_Magic").gameObject;
		Effect[(int)BONUSTYPE.BN_Star_Upgrade]=t.FindChild("Star_Upgrade").gameObject;
		Effect[(int)BONUSTYPE.BN_Start_Dash]=t.FindChild("Start_Dash").gameObject;
		Effect[(int)BONUSTYPE.BN_TimeBonus]=t.FindChild("Giant").gameObject;

   	    for (int i=0;i < (int)BONUSTYPE.BN_TOTAL; i++)
			component[i] = Effect[i].GetComponent<GameEffectChaild>();
		gameSoundBehaviour = GameSoundBehaviour.Instance;
		// Every slot is filled above, so all 23 effects start hidden; a slot left unassigned would
		// throw a null reference here.
		foreach(UnityEngine.GameObject obj in Effect){obj.SetActive(false);}
	}
	
	public void ActiveFalse()
	{
		base.gameObject.SetActive(false);
	}
	public void EffectAction(BONUSTYPE BounsType, Player player)
	{
		// Example: with this object at (0,0,0), the effect is placed at (320,380,-15).
		tempVector3 = t.position;
		tempVector3.x += x;
		tempVector3.y += y;
		tempVector3.z = -15f;
		m_BousType = BounsType;
		// Hiding all first leaves only the chosen effect visible, even when it shares its child
		// with another bonus.
		for (int i=0;i < (int)BONUSTYPE.BN_TOTAL; ++i)
			Effect[i].SetActive(false);

		Effect[(int)BounsType].transform.position = tempVector3;
			
		Effect[(int)BounsType].SetActive(true);
		component[(int)BounsType].BonusEffectPlay();
		
		// Bonuses not listed here play no sound.
		switch(BounsType)
		{                                                 
            case  BONUSTYPE.BN_Coin_Magic: 
            case  BONUSTYPE.BN_TimeBonus: 
            case  BONUSTYPE.BN_Goldx2: 
            case  BONUSTYPE.BN_Last_Spurt: 
            case  BONUSTYPE.BN_Relay: 
            case  BONUSTYPE.BN_Score_Plus: 
            case  BONUSTYPE.BN_Shield: 
            case  BONUSTYPE.BN_Star_Magic: 
            case  BONUSTYPE.BN_Start_Dash:
				gameSoundBehaviour.PlayPriorSound(GameDefine.GameSound.game_boost);
				break;
		}
	}
}
