/*
 * In-game setup hooks for normal play: the GameInfo singleton is reset, the selected character's
 * type and outfit-set state are loaded, and the in-game UI is initialised.
 */
using UnityEngine;

public class InitGame : AbstractInitGame
{
	protected override void InitGameInfo ()
	{
		gameInfo = GameInfo.GetInstance();
		gameInfo.Init();
	}
	
	protected override void InitCharacter ()
	{
		gameInfo.Charactor_vaule = (Charactor_TYPE)GameData.GetCharacterTypeIndex( UserAccount.SelectedGameCharID );
		// FullSet is cleared here and only filled in SetGameInfo when the character's theme is
		// complete.
		gameInfo.FullSet = string.Empty;
	}
	
	protected override void InitUI ()
	{
		InGameUiController.Instance.InitUi();
	}
	
	protected override void SetGameInfo ()
	{
		if(UserAccount.IsCompleteThemeInChar(UserAccount.SelectedGameCharID))
		{
			// 의상 셋트 전설
			gameInfo.FullSet = ITEM_ID_Method.Code(UserAccount.SelectedGameCharID).ToString().Substring(2);
		}
	}
}
