/*
 * Shows a pet after a level-up: thumbnail, name, the level before and after, and its first skill's
 * description at the new level.
 */
using UnityEngine;

public class PetLevelUpCompletePopup : PopupBehaviour
{
    public UITexture thumbnail;
    public UISysFontLabel petName;
    public UILabel prevLevel;
    public UILabel nextLevel;
    public UISysFontLabel petSkill;

	public void Set(UserPetData data)
    {        
        thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath()) as Texture2D;
        petName.text = data.Name;

        // The previous level is derived as one below data.Level, so Set expects data already at
        // the new level, e.g. level 5 shows Lv.4 and Lv.5.
        prevLevel.text = "Lv." + (data.Level - 1);
        nextLevel.text = "Lv." + data.Level;

        petSkill.text = data.GetSkill(0).GetDescription(data.Level);
    }

    public override void Init()
    {
    }
}
