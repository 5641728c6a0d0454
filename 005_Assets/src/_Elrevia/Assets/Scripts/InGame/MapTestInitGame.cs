/*
 * Offline map-test setup: Awake forces offline mode, loads the bonus-game and item tables from
 * assigned TextAssets, resets GameInfo and gives the account a fixed character and pet. The
 * character and game-info hooks are left empty so those Awake values are what the game uses.
 */
using UnityEngine;

public class MapTestInitGame : AbstractInitGame {

	public TextAsset bonusGameTable;
	
	public TextAsset itemTable;

	byte[] bonusGameXls;
	byte[] itemXls;
	
	void Awake()
	{
		GameConfig.DOWNLOAD_ASSET = false;
		BootStrapBehaviour.isOffLineMode = true;
		UiGamePanelController.isOffLineMode = true;
		// Both TextAssets must be assigned in the inspector, or reading .bytes fails.
		bonusGameXls = bonusGameTable.bytes;
		BonusTime.Init(bonusGameXls);

		// 아이템 테이블 로딩
		itemXls = itemTable.bytes;
		GameData.Init(itemXls);

		GameInfo.GetInstance().Init();

		UserAccount.SelectedGameCharID = ITEM_ID.JAMES_HERO;
		UserAccount.SelectedGamePetID = ITEM_ID.SALLY_DEFAULT;
		// Adds the two items to the account so the selected IDs are owned.
		UserAccount.AddItem(new UserItem(ITEM_ID.JAMES_HERO));
		UserAccount.AddItem(new UserItem(ITEM_ID.SALLY_DEFAULT));
	}
	

	protected override void InitGameInfo ()
	{
		gameInfo = GameInfo.GetInstance();
	}
	
	protected override void InitCharacter ()
	{
	}
	
	protected override void InitUI ()
	{
		InGameUiController.Instance.InitUi();
	}
	
	protected override void SetGameInfo ()
	{
	}
}
