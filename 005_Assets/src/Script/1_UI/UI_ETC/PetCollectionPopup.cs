/*
 * On show, lists every pet in GameData that has a non-empty name in a five-column grid, each
 * marked owned or not. Selecting a pet opens an info panel with its thumbnail, name, grade and
 * first skill's description at level 1 and at max level. The unlock variant tints the thumbnail
 * black as a silhouette.
 */
using System.Collections.Generic;
using UnityEngine;

public class PetCollectionPopup : PopupBehaviour
{
    public UIGridLayout grid;

	public GameObject infoPopup;

	public UITexture thumbnail;
	public UISysFontLabel petName;
	public UISysFontLabel levelDesc;
    public UISysFontLabel maxLevelDesc;
	public UISprite petGrade;


    public override void Init()
    {    

    }

    protected override void OnShowBegin()
    {
        base.OnShowBegin();

        List<PetStoreCellData> list = new List<PetStoreCellData>();

        foreach (PetInfo c in GameData.GetAllPetInfo())
        {
            // Pets with no name are left out of the collection.
            if (string.IsNullOrEmpty(c.Name)) continue;

            bool owned = (UserAccount.GetUserPetData(c.itemId) != null);
            // Owned goes into the cell data's selected flag, which PetStoreCell uses to choose
            // between its selected and deselected buttons.
            list.Add(new PetStoreCellData(c, owned));
        }

		grid.SetModel(list, true, 5);
    }

    void OnSelectPet(object param)
    {
		// param is the ITEM_ID stored on the cell's button.
		PetInfo data = GameData.GetPetInfo((ITEM_ID)param);

		infoPopup.SetActive(true);
		thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath()) as Texture2D;
		thumbnail.color = new Color(1f, 1f, 1f);
		petName.text = data.Name;
		levelDesc.text = data.GetSkill(0).GetDescription(1);
        maxLevelDesc.text = data.GetSkill(0).GetDescription(PetInfo.MAX_LEVEL);

		petGrade.spriteName = "biggrade_" + data.grade;

    }

    void OnSelectPet_Unlock(object param)
    {
        PetInfo data = GameData.GetPetInfo((ITEM_ID)param);

        infoPopup.SetActive(true);
        thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath()) as Texture2D;
        // A black tint hides the artwork, unlike the white tint in OnSelectPet.
        thumbnail.color = new Color(0f, 0f, 0f);
        petName.text = data.Name;
        levelDesc.text = data.GetSkill(0).GetDescription(1);
        maxLevelDesc.text = data.GetSkill(0).GetDescription(PetInfo.MAX_LEVEL);

        petGrade.spriteName = "biggrade_" + data.grade;

    }

    void OnCloseInfo()
    {
        infoPopup.SetActive(false);
    }
}
