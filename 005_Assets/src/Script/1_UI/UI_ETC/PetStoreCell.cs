/*
 * Renders one pet cell in a grid from PetStoreCellData: name, thumbnail, grade, level bar, select
 * buttons and any event badge. Ownership is checked against UserAccount rather than the cell data,
 * and it drives shader parameters on the thumbnail's material. PetStoreCellData wraps the static
 * PetInfo, plus the UserPetData when built from a user's pet. Without user data the level reads 0
 * and IsLocked is true.
 */
using common.util;
using UnityEngine;

public class PetStoreCell : UIGridCell
{
    public UISysFontLabel petName;
    
    public UITexture petImage;

    public UISprite grade;
    
    public UILabel level;
    public GameObject LevelSlider;
    public UISlider xpSlider;
    public UISlider xpSlider2;

    public MethodCall selectedButton;
    public MethodCall deselectedButton;

    public UISprite eventType;
    public UISprite eventScale;
    public GameObject giftSallyMark;

    public Color deselectedColor = new Color32(255, 120, 0, 32);
    public float deselectedGray = 0.75f;

    public override void SetCell(object val, string color)
    {
        PetStoreCellData c = (PetStoreCellData)val;

        // Spaces become line breaks so multi-word names stack.
        petName.text = c.GetName().Replace(" ", "\n");
        petImage.mainTexture = Resources.Load(c.GetThumbnail()) as Texture;

        giftSallyMark.SetActive(false);

        if (UserAccount.GetUserPetData(c.GetId()) != null)
        {
			// Owned pets get black cell color and no gray; these property names must exist on the
			// material's shader.
			petImage.material.SetColor("_CellColor", Color.black);
			petImage.material.SetFloat("_Gray", 0f);
			grade.color = Color.white;
        }
        else
        {
			// Unowned pets take the inspector-set tint and gray amount.
			petImage.material.SetColor("_CellColor", deselectedColor);
			petImage.material.SetFloat("_Gray", deselectedGray);
			
			// These two pets show a gift mark when not owned.
			if (c.GetId() == ITEM_ID.SALLY_RAINCOAT || c.GetId() == ITEM_ID.SALLY_BUBBLE)
				giftSallyMark.SetActive(true);
        }

        // Force a redraw
        petImage.enabled = false; 
        petImage.enabled = true;

        grade.spriteName = "class_" + c.GetGrade();
        // Resizes the grade sprite to its native pixel size after the sprite name changes.
        grade.MakePixelPerfect();

        level.text = "Lv." + c.GetLevel();

        // Level 0 means no user data, so the bar is hidden; e.g. level 3 against a MAX_LEVEL of 10
        // would fill 0.3 on both sliders.
        if (c.GetLevel() > 0)
        {
            LevelSlider.SetActive(true);
            xpSlider.sliderValue = (float)c.GetLevel() / (float)PetInfo.MAX_LEVEL;
            xpSlider2.sliderValue = (float)c.GetLevel() / (float)PetInfo.MAX_LEVEL;
        }

        else
        {
            LevelSlider.SetActive(false);
        }
        
        // Both buttons carry the pet id, so either click reports which pet it was.
        deselectedButton.methodParam = c.GetId();
        selectedButton.methodParam = c.GetId();

        // Exactly one of the two buttons is active, chosen by the selected flag.
        selectedButton.gameObject.SetActive(c.IsSelected());
        deselectedButton.gameObject.SetActive(!c.IsSelected());

        ItemEventType t = c.GetEventType();
        if (t != ItemEventType.Null)
        {
            eventType.enabled = true;
            // The sprite name is the enum member's name, so the atlas needs a sprite with that
            // name.
            eventType.spriteName = t.ToString();

            eventScale.enabled = true;
            // The scale arrives as a whole number, e.g. 2.0 gives icon_summon_x2.
            eventScale.spriteName = "icon_summon_x" + c.GetEventScale();
        }
        else
        {
            eventType.enabled = false;
            eventScale.enabled = false;
        }
    }

    
}

public class PetStoreCellData
{
    UserPetData     userData;
    PetInfo   staticData;
    bool            selected;

    public PetStoreCellData(UserPetData userData, bool selected)
    {
        this.userData = userData;
        // Static data is looked up from the user pet's item id.
        this.staticData = GameData.GetPetInfo(userData.itemId);
        this.selected = selected;
    }

    /// <summary>
    /// Leaves userData null, so GetLevel returns 0 and IsLocked returns true.
    /// </summary>
    public PetStoreCellData(PetInfo petInfo, bool selected)
    {
        this.staticData = petInfo;
        this.selected = selected;
    }

    public int GetLevel()
    {
        return userData == null ? 0 : userData.Level;
    }

    public string GetThumbnail()
    {
        return staticData.GetThumbnailPath();
    }

    public ITEM_ID GetId()
    {
        return staticData.itemId;
    }

    public string GetName()
    {
        return staticData.Name;
    }

    public bool IsSelected()
    {
        return selected;
    }

    public bool IsLocked()
    {
        return userData == null;
    }

    public int GetGold()
    {
        return staticData.Gold;
    }

    public int GetRuby()
    {
        return staticData.Ruby;
    }

    public ItemEventType GetEventType()
    {
        return staticData.GetEventType();
    }

    public int GetEventScale()
    {
        // Mathf.RoundToInt sends halves to the even integer, e.g. 2.5 gives 2 and 1.5 gives 2.
        return Mathf.RoundToInt((float)staticData.GetEventScale());
    }

    public CHAR_GRADE GetGrade()
    {
        return this.staticData.grade;
    }

    public string GetDescription()
    {
        return staticData.GetSkill(0).GetDescription(1);
    }
}
