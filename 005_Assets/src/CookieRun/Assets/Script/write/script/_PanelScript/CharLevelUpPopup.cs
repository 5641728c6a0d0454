/*
 * Detail popup for a character or a pet, with level, stats for the current and next level, and one
 * action button. charData and petData are exclusive: each Set overload fills one and clears the
 * other. Refresh redraws from whichever is held, then refreshes the currency panel and the store.
 * Level-up either edits the level and saves it to GamePrefs when offline, or sends a server
 * request. In both cases ShowLevelUpEffect plays the effect and redraws.
 */
using UnityEngine;
using common.config;

public class CharLevelUpPopup : PopupBehaviour
{
	public UISprite grade;
	public UITexture thumbnail;
	public UITexture petThumbnail;
	public UILabel level;
	public UISprite levelImage;
	public UISysFontLabel charName;
	public UISysFontLabel description;
	public UISysFontLabel[] skill1Hp;
	public UISysFontLabel[] skill1Desc;
	public UISysFontLabel skill2Hp;
	public UISysFontLabel skill2Desc;

	UserCharData charData;
	UserPetData petData;
	public GameObject[] maxVisible;
	public GameObject[] maxInvisible;
	
	public ParticleEffect levelUpEffect;
	public Animation levelUpAnim;
	public UIButton levelupButton;
	public UIButton levelMaxButton;
	public UIButton goldButton;
	public UIButton rubyButton;
	public UIButton freePlayButton;
	public UISprite imgShadow;

	public UISprite[] icon_skill0;
	public UISprite[] icon_skill1;
	bool freePlay;
	
	CharStoreCellData cellData;

	public Color deselectedColor = new Color32(255, 120, 0, 32);
	public float deselectedGray = 0.75f;
	
	public override void Init()
	{ }

	/// <summary>
	/// Redrawing a character always passes upgradable as true, so after a level-up the view uses
	/// cellData's level.
	/// </summary>
	public void Refresh()
	{
		if (charData != null)
		{
			Set(cellData, charData, true, freePlay);
		}
		else if (petData != null)
		{
			Set(petData);
		}

		UiPanelManager.GetPanel<CurrencyPanel>().Refresh();

		UiPanelManager.GetPanel<CharStorePopup>().Refresh();
	}

	public void Set(CharStoreCellData cellData, UserCharData data, bool upgradable, bool freePlay)
	{
		this.freePlay = freePlay;

		this.cellData = cellData;
		thumbnail.enabled = true;
		petThumbnail.enabled = false;
		imgShadow.enabled = true;

		foreach (UISprite icon in icon_skill0)
		{
			icon.spriteName = "infoicon_hp";
			icon.MakePixelPerfect();
		}

		foreach (UISprite icon in icon_skill1)
		{
			icon.spriteName = "infoicon_abillty";
			icon.MakePixelPerfect();
		}

		charData = data;
		petData = null;

		grade.spriteName = data.grade.GetSpriteName();
		thumbnail.mainTexture = Resources.Load(data.GetThumbnailPath(), typeof(Texture2D)) as Texture2D;
		charName.text = data.Name;
		
		// Free play shows level 8 and other cases level 0, unless upgradable replaces it with
		// cellData's level. Example: not upgradable, not free play gives 0, which hides the level
		// label and shows stats for levels 0 and 1.
		int displayedLevel = freePlay ? 8 : 0;
		
		// The checks run in order: upgradable (max or level-up price), then free play, then the
		// ruby price when the mission is not met and Ruby is above 0, then gold.
		if (upgradable)
		{
			displayedLevel = cellData.GetLevel();
			
			if (data.IsMaxLevel())
			{
				SetButton(levelMaxButton, -1, cellData);
			}
			else
			{
				SetButton(levelupButton, data.GetUpgradePrice(), cellData);
			}
		}
		else if (freePlay)
		{
			SetButton(freePlayButton, -1, cellData);
		}
		else if (!data.GetMission().Evaluate() && data.Ruby > 0)
		{
			SetButton(rubyButton, data.Ruby, cellData);
		}
		else
		{
			SetButton(goldButton, data.Gold, cellData);
		}
		
		BasePanel.SetVisible(maxVisible, data.IsMaxLevel());
		BasePanel.SetVisible(maxInvisible, !data.IsMaxLevel());

		// Both index-1 entries are flipped after SetVisible, so each array needs at least two
		// elements.
		if (!upgradable && !data.IsMaxLevel())
		{
			maxVisible[1].SetActive(true);
			maxInvisible[1].SetActive(false);
		}
		
		if (level != null)
		{
			level.enabled = levelImage.enabled = displayedLevel > 0;
			level.text = displayedLevel.ToString();
		}
		
		SetText("HP " + data.GetHP(displayedLevel), skill1Hp);
		SetText(data.GetMainSkill1(displayedLevel), skill1Desc);
		// The second skill block shows the next level, displayedLevel + 1.
		skill2Desc.text = data.GetMainSkill1(displayedLevel + 1);
		skill2Hp.text = "HP " + data.GetHP(displayedLevel + 1);
		NGUIUtil.Reposition(skill2Desc.transform);
		NGUIUtil.Reposition(skill2Hp.transform);		
		NGUIUtil.Reposition(skill1Hp[0].transform);
		NGUIUtil.Reposition(skill1Hp[1].transform);
		NGUIUtil.Reposition(skill1Desc[0].transform);
		NGUIUtil.Reposition(skill1Desc[1].transform);
		description.text = data.GetSkillSummary(displayedLevel);
	}
	
	/// <summary>
	/// A null array is ignored, and each label gets the same text.
	/// </summary>
	void SetText(string text, params UISysFontLabel[] labels)
	{
		if (labels == null) return;
		foreach (var label in labels)
		{
			label.text = text;
		}
	}

	public void Set(UserPetData data)
	{
		thumbnail.enabled = false;
		petThumbnail.enabled = true;
		imgShadow.enabled = false;
		
		foreach (UISprite icon in icon_skill0)
		{
			icon.spriteName = "infoicon_abillty";
			icon.MakePixelPerfect();
		}
		
		foreach (UISprite icon in icon_skill1)
		{
			icon.spriteName = "infoicon_skill";
			icon.MakePixelPerfect();
		}

		// petData must be set here, before the skill loop below reads petData.Level.
		petData = data;
		charData = null;

		grade.spriteName = data.grade.GetSpriteName();
		petThumbnail.mainTexture = Resources.Load(data.GetThumbnailPath(), typeof(Texture2D)) as Texture2D;
		// Owned pets (level above 0) are drawn untinted. Unowned pets get the deselected tint and
		// grayness, and grade.color is left as it was.
		if (data.Level > 0)
		{
			petThumbnail.material.SetColor("_CellColor", Color.black);
			petThumbnail.material.SetFloat("_Gray", 0f);
			grade.color = Color.white;
		}
		else
		{
			petThumbnail.material.SetColor("_CellColor", deselectedColor);
			petThumbnail.material.SetFloat("_Gray", deselectedGray);
		}
		
		charName.text = data.Name;
		
		System.Text.StringBuilder description = new System.Text.StringBuilder(256);
		System.Text.StringBuilder nextDescription = new System.Text.StringBuilder(256);
		
		
		foreach (SkillAbility skill in data.skills)
		{
			description.Append(skill.GetDescription(petData.Level));
			description.Append("\n");
			
			if (!data.IsMaxLevel())
			{
				nextDescription.Append(skill.GetDescription(petData.Level + 1));
				nextDescription.Append("\n");
			}
		}
		
		SetText(data.GetMainSkill1(data.Level), skill1Hp); 
		SetText(data.GetMainSkill2(data.Level), skill1Desc);
		SetText(data.GetMainSkill1(data.Level + 1), skill2Hp);
		SetText(data.GetMainSkill2(data.Level + 1), skill2Desc);
		NGUIUtil.Reposition(skill1Hp[0].transform);
		NGUIUtil.Reposition(skill1Hp[1].transform);
		NGUIUtil.Reposition(skill1Desc[0].transform);
		NGUIUtil.Reposition(skill1Desc[1].transform);
		NGUIUtil.Reposition(skill2Hp.transform);
		NGUIUtil.Reposition(skill2Desc.transform);
		
		this.description.text = data.GetSkillSummary(data.Level);
		
		if (level != null)
		{
			levelImage.enabled = level.enabled = petData.Level > 0;
			level.text = string.Empty + petData.Level;
		}

		BasePanel.SetVisible(maxVisible, data.IsMaxLevel());
		BasePanel.SetVisible(maxInvisible, !data.IsMaxLevel());

		// Only an owned pet below max level gets the level-up button with its price. Unowned and
		// maxed pets both get the max button.
		if ((data.Level > 0) && !data.IsMaxLevel())
		{
			maxVisible[1].SetActive(false);
			maxInvisible[1].SetActive(true);
			SetButton(levelupButton, petData.GetUpgradePrice(), petData.itemId);
		}
		else
		{
			maxVisible[1].SetActive(true);
			maxInvisible[1].SetActive(false);
			SetButton(levelMaxButton, -1, petData.itemId);
		}
	}

	/// <summary>
	/// Exactly one of the five buttons is activated.
	/// </summary>
	void SetButton(UIButton btn, int price, object param)
	{
		foreach (UIButton b in new UIButton[] { levelupButton, levelMaxButton, rubyButton, goldButton, freePlayButton })
		{
			b.gameObject.SetActive(b == btn);
		}

		// A negative price leaves the label's currency unchanged.
		if (price >= 0)
		{
			btn.label.currency = price;
			NGUIUtil.Reposition(btn.label.transform);
		}
		
		// The parameter is attached to the button's UIButtonMessage method.
		btn.GetComponent<UIButtonMessage>().method.methodParam = param;
	}
	
	/// <summary>
	/// The scrollable description is reset and the level-up animation hidden so each showing starts
	/// clean.
	/// </summary>
	protected override void OnShowBegin()
	{
		description.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		base.OnShowBegin();
		levelUpAnim.gameObject.SetActive(false);
	}
	
	protected override void OnShowEnd()
	{
		description.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		base.OnShowEnd();
	}

	/// <summary>
	/// The store is refreshed on close so it reflects any level change.
	/// </summary>
	protected override void OnHideEnd()
	{
		base.OnHideEnd();
		
		UiPanelManager.GetPanel<CharStorePopup>().Refresh();
	}
		
	void OnClickLevelUp()
	{	
		if (BootStrapBehaviour.isOffLineMode)
		{
			if (charData != null && charData.IsMaxLevel() == false)
			{
				// Offline, the new level is saved under the item id's string.
				charData.Level = charData.Level + 1;
				
				GamePrefs.SetInt(charData.itemId.ToString(), charData.Level);
			}
			else if (petData != null && petData.IsMaxLevel() == false)
			{
				petData.Level = petData.Level + 1;
				
				GamePrefs.SetInt(petData.itemId.ToString(), petData.Level);
			}

			ShowLevelUpEffect();
		}
		
		else if (charData != null)
		{
			// Online, the level only changes through the request, and ShowLevelUpEffect is passed
			// as its callback.
			ItemLevelUpRequest req = new ItemLevelUpRequest(charData, charData.Level + 1);
			req.Send(ShowLevelUpEffect);
		}
		else if (petData != null)
		{
			ItemLevelUpRequest req = new ItemLevelUpRequest(petData, petData.Level + 1);
			req.Send(ShowLevelUpEffect);
		}
	}

	void ShowLevelUpEffect()
	{
		levelUpEffect.StartEffect();
		
		levelUpAnim.gameObject.SetActive(true);
		// Rewinding first makes the animation replay from its start even if it is mid-play.
		levelUpAnim.Rewind();
		levelUpAnim.PlayEx();
		Refresh();
	}
}
