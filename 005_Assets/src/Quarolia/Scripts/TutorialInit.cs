/*
 * Bootstraps the tutorial scene: it registers itself as singleton and, on Start, fills GameInfo
 * from the selected character and account HP. It then initialises the game manager on obj[0] and
 * fills the HP bar.
 */
using UnityEngine;
using common.util;

public class TutorialInit : MonoBehaviour {
	
	private GameInfo gameInfo;
	public GameObject[] obj = new GameObject[2];
	public GameObject Hpbar;
	void OnEnable()
	{
		Singleton<TutorialInit>.OnEnable( this );
	}

	void OnDisable()
	{
		Singleton<TutorialInit>.OnDisable( this );
	}

	public static TutorialInit Instance
	{
		get 
		{
			return Singleton<TutorialInit>.Instance;
		}
	}
	void Start () {
		
		gameInfo = GameInfo.GetInstance();
		gameInfo.Init();
		
		gameInfo.Charactor_vaule 	= (Charactor_TYPE)GameData.GetCharacterTypeIndex(UserAccount.SelectedGameCharID);
		gameInfo.FullSet = string.Empty;
		if(UserAccount.IsCompleteThemeInChar(UserAccount.SelectedGameCharID))
		{
			// FullSet stays empty unless the character's theme is complete; it then holds the item
			// code text after its first two characters.
			gameInfo.FullSet = ITEM_ID_Method.Code(UserAccount.SelectedGameCharID).ToString().Substring(2);
		}
		gameInfo.Stamina = UserAccount.HP;
		obj[0].GetComponent<TutorialGameManager>().Init();
		
		Hpbar.GetComponent<InGameHp>().FillHp(null);
	}
	
	public void Game_Start()
	{
	}
}
