/*
 * Offers a free trial of a character and an optional pet. Set stores the ids and fills the
 * thumbnails and names, and a pet id of 0 hides the pet widgets. OnClickRun hides the popup,
 * registers the pair with UserAccount.SetFreePlayChar and loads the loading scene or the main game
 * scene, depending on GameConfig.DOWNLOAD_ASSET.
 */
using UnityEngine;

public class TryCharacterPopup : PopupBehaviour
{
	private ITEM_ID charId;

	private ITEM_ID petId;

	public UITexture charThumbnail;

	public UISysFontLabel charName;

	public UITexture petThumbnail;

	public UISysFontLabel petName;

	public void Set(ITEM_ID charId, ITEM_ID petId)
	{
		this.charId = charId;
		this.petId = petId;
		CharInfo charInfo = GameData.GetCharInfo(charId);
		charThumbnail.mainTexture = (Resources.Load(charInfo.GetThumbnailPath()) as Texture);
		if (charName != null)
		{
			charName.text = charInfo.Name;
		}
		// Layouts without a pet thumbnail skip the whole pet section.
		if (!(petThumbnail != null))
		{
			return;
		}
		if (petId != 0)
		{
			PetInfo petInfo = GameData.GetPetInfo(petId);
			petThumbnail.mainTexture = (Resources.Load(petInfo.GetThumbnailPath()) as Texture);
			petName.text = petInfo.Name;
			petThumbnail.enabled = true;
			petName.enabled = true;
		}
		else
		{
			petThumbnail.enabled = false;
			petName.enabled = false;
		}
	}

	public void OnClickRun()
	{
		HidePanel();
		UserAccount.SetFreePlayChar(charId, petId);
		if (GameConfig.DOWNLOAD_ASSET)
		{
			Scene_Method.LoadScene(Scene.LoadingMainGame);
		}
		else
		{
			Scene_Method.LoadScene(Scene.MainGame);
		}
	}

	private void OnClickGiveUp()
	{
		HidePanel();
	}
}
