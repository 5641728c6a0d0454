/*
 * Renders one character entry of the store grid and routes its buttons and popup calls back to the
 * data it was drawn from. SetCell casts the grid's value to CharStoreCellData and decides whether
 * the character is locked. It toggles the locked, unlocked and max-level groups and fills the
 * stats. It then lets SetButton and SetButtonActive show one action button and picks the event
 * badge. CharStoreCellData wraps either an owned UserCharData or only the catalogue CharInfo, and
 * its getters fall back to defaults when nothing is owned.
 */
using UnityEngine;

public class CharStoreCell : UIGridCell {
  public UISysFontLabel charName;
  public UITexture charImage;
  public GameObjectSwitch selection;
  public new GameObject upgrade;
  public UISprite eventType;

  // Stat
  public UISlider xpSlider;
  public UISlider xpSlider2;
  public GameObject[] locked;
  public GameObject[] unlocked;
  public UISprite grade;
  public UILabel[] hp;
  public UILabel level;
  public GameObject[] maxVisible;
  public GameObject[] maxInvisible;
  public UISysFontLabel unlockCondition;
  public UISysFontLabel[] skill;

  public common.util.MethodCall[] popupCalls;

  public UIButton selectedButton;
  public UIButton deselectedButton;
  public UIButton goldButton;
  public UIButton rubyButton;
  public UIButton freePlayButton;
  /// <summary>
  /// Built on the first SetButtonActive call, so every button except the chosen one can be switched
  /// off.
  /// </summary>
  UIButton[] buttons;

  #region FOR_TEST_PHASE_ONLY
  public Color32 charNameSelColor = Color.white;
  public Color32 charNameDeselColor = Color.white;
  #endregion

  CharStoreCellData cellData;

  public override void SetCell(object val, string color) {
    cellData = (CharStoreCellData)val;
    selection.Set(cellData.IsSelected());

    charName.text = cellData.GetLineWrappedName();
    charName.color = (cellData.IsSelected()) ? charNameSelColor : charNameDeselColor;
    charImage.mainTexture = Resources.Load(cellData.GetThumbnailPath()) as Texture;
    
    grade.spriteName = CHAR_GRADE_METHOD.GetSpriteName(cellData.GetCharGrade());
    SetText(hp, cellData.GetHP().ToString("N0"));
    SetTextSys(skill, cellData.GetMainSkill());

    UnlockMission m = cellData.GetMission();
    // Locked means not owned and the unlock mission not yet met; an owned character is never
    // locked, whatever its mission says.
    bool isLocked = cellData.HasChar() == false && m.Evaluate() == false;

    // Level text and sliders are written only for unlocked cells; a locked cell keeps the values
    // from its previous SetCell.
    if (isLocked == false) {
      level.text = "Lv. " + cellData.GetLevel();
      // Fill is level over PetInfo.MAX_LEVEL, e.g. level 5 with a maximum of 20 gives 0.25; an
      // unowned but unlocked cell shows 0.
      xpSlider.sliderValue = (float)cellData.GetLevel() / PetInfo.MAX_LEVEL;
      xpSlider2.sliderValue = (float)cellData.GetLevel() / PetInfo.MAX_LEVEL;
    }

    BasePanel.SetVisible(locked, isLocked);
    BasePanel.SetVisible(unlocked, !isLocked);
    BasePanel.SetVisible(maxVisible, !isLocked && cellData.IsMaxLevel());
    BasePanel.SetVisible(maxInvisible, !isLocked && !cellData.IsMaxLevel());

    if (isLocked) {
      unlockCondition.text = m.name;
    }

    SetButton(cellData);

    // Badge priority: owned shows none, then free play, then a hot badge gated by grade, then any
    // other event type.
    if (cellData.HasChar()) {
      eventType.enabled = false;
    } else if (cellData.IsFreePlay()) {
      eventType.enabled = true;
      eventType.spriteName = ItemEventType.icon_free.ToString();
    } else if (cellData.GetEventType() == ItemEventType.icon_hot) {
      // The hot badge needs the character grade to be NIL or to compare lower than the cell's
      // maximum grade, so a character whose grade equals that maximum gets no badge.
      if (cellData.GetCharGrade() == CHAR_GRADE.NIL || cellData.GetMaxCharGrade().CompareTo(cellData.GetCharGrade()) > 0) {
        eventType.enabled = true;
        eventType.spriteName = cellData.GetEventType().ToString();
      } else {
        eventType.enabled = false;
      }
    } else if (cellData.GetEventType() != ItemEventType.Null) {
      eventType.enabled = true;
      eventType.spriteName = cellData.GetEventType().ToString();
    } else {
      eventType.enabled = false;
    }

    // Points every popup call at this cell's data, so a popup opened from here acts on the
    // character shown.
    foreach (var c in popupCalls) {
      c.methodParam = cellData;
    }
  }

  void SetText(UILabel[] labels, string str) {
    foreach (var label in labels) {
      if (label.enabled) {
        label.text = str;
      }
    }
  }

  void SetTextSys(UISysFontLabel[] labels, string str) {
    foreach (var label in labels) {
      if (label.enabled) {
        label.text = str;
      }
    }
  }

  /// <summary>
  /// Selected wins first. Otherwise the first match wins: owned, free play, ruby when the mission
  /// is unmet and the ruby price is positive, a positive gold price, and finally gold at price 0. A
  /// price of -1 leaves the button label untouched.
  /// </summary>
  void SetButton(CharStoreCellData cell) {
    if (cell.IsSelected() == false) {
      if (cell.HasChar()) {
        SetButtonActive(deselectedButton, cell, -1);
      } else if (cell.IsFreePlay()) {
        SetButtonActive(freePlayButton, cell, -1);
      } else if (cell.GetMission().Evaluate() == false && cell.GetRuby() > 0) {
        SetButtonActive(rubyButton, cell, cell.GetRuby());
      } else if (cell.GetGold() > 0) {
        SetButtonActive(goldButton, cell, cell.GetGold());
      } else {
        SetButtonActive(goldButton, cell, 0);
      }
    } else {
      SetButtonActive(selectedButton, null, -1);
    }
  }

  /// <summary>
  /// Activates btn and deactivates the other four; a price of zero or more goes to the label's
  /// currency, and param becomes the argument of the button's UIButtonMessage method.
  /// </summary>
  void SetButtonActive(UIButton btn, object param, int price) {
    if (buttons == null) {
      buttons = new UIButton[] { selectedButton, deselectedButton, goldButton, rubyButton, freePlayButton };
    }
    foreach (var b in buttons) {
      if (b == btn) {
        b.gameObject.SetActive(true);
        if (b.label != null && price >= 0) {
          b.label.currency = price;
        }
        UIButtonMessage msg = b.GetComponent<UIButtonMessage>();
        if (msg != null) {
          msg.method.methodParam = param;
        }
      } else {
        b.gameObject.SetActive(false);
      }
    }
  }

  public CharStoreCellData GetCellData() {
    return cellData;
  }
}

public class CharStoreCellData {
  bool selected;
  int level;
  float exp;
  UserCharData userCharData;
  CharInfo charData;
  UnlockMission mission;
  bool freePlay;
  CHAR_GRADE maxGrade = CHAR_GRADE.C;

  public CharStoreCellData(UserCharData userCharData, bool selected, CHAR_GRADE maxGrade, bool freePlay) {
    this.userCharData = userCharData;
    this.charData = GameData.GetCharInfo(userCharData.itemId);
    this.selected = selected;
    this.mission = userCharData.GetMission();
    this.freePlay = freePlay;
    this.maxGrade = maxGrade;
  }

  /// <summary>
  /// Catalogue-only form for characters the user does not own; userCharData stays null, so HasChar
  /// is false and the level, exp and max-level getters return defaults.
  /// </summary>
  public CharStoreCellData(CharInfo charData, bool selected, CHAR_GRADE maxGrade, bool freePlay) {
    this.charData = charData;
    this.selected = selected;
    this.mission = charData.GetMission();
    this.freePlay = freePlay;
    this.maxGrade = maxGrade;
  }

  public bool IsFreePlay() {
    return this.freePlay;
  }

  public ItemEventType GetEventType() {
    return charData.GetEventType();
  }

  public ITEM_ID GetId() {
    return charData.itemId;
  }

  public string GetName() {
    return charData.Name;
  }

  public string GetLineWrappedName() {
    return charData.GetLineWrappedName();
  }

  public bool IsSelected() {
    return selected;
  }

  public int GetGold() {
    return charData.Gold;
  }

  public int GetRuby() {
    return charData.Ruby;
  }

  public CHAR_GRADE GetMaxCharGrade() {
    return maxGrade;
  }

  public CHAR_GRADE GetCharGrade() {
    return charData.grade;
  }

  /// <summary>
  /// A missing userCharData returns 0 before the free-play check, so the fixed 8 applies only to
  /// cells built from UserCharData with freePlay set.
  /// </summary>
  public int GetLevel() {
    if (userCharData == null) {
      return 0;
    }
    if (this.freePlay) {
      return 8;
    }
    return userCharData.Level;
  }

  public int GetHP() {
    return charData.hp;
  }

  /// <summary>
  /// Unowned characters get a temporary UserCharData from the catalogue entry, so the skill text
  /// uses that object's starting Level.
  /// </summary>
  public string GetMainSkill() {
    UserCharData tempData = userCharData;
    if (tempData == null) {
      tempData = new UserCharData(charData);
    }
    return tempData.GetMainSkill1(tempData.Level);
  }

  public string GetThumbnailPath() {
    return charData.GetThumbnailPath();
  }

  public float GetExp() {
    if (userCharData == null) {
      return 0;
    }
    return userCharData.exp;
  }

  public bool IsMaxLevel() {
    if (userCharData == null) {
      return false;
    }
    return (userCharData.Level >= PetInfo.MAX_LEVEL);
  }

  public UnlockMission GetMission() {
    return mission;
  }

  public bool HasChar() {
    return (userCharData != null);
  }
}
