/*
 * Character data: CharInfo adds thumbnail paths and ordering by item code to PetInfo, UserCharData
 * adds a player's level and exp and formats skill text, and CharTabUnlock links a character tab to
 * its unlock and pay missions.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class CharInfo : PetInfo {
	public CharInfo(PetInfo info) : base(info) {
	}
	
	public CharInfo(ItemInfo item, CHAR_GRADE grade, int hp, int openMissionId, int openMissionOpt, List<SkillAbility> ability, int[] upgradePrice, Translator mainSkill1, Translator mainSkill2, Translator skillSummary, DateTime openDate)
			: base(item, grade, hp, openMissionId, openMissionOpt, ability, upgradePrice, mainSkill1, mainSkill2, skillSummary, openDate) {
	}

	public string GetThumbnailPath() {
		return "Thumb/Char_256/thumb_" + ITEM_ID_Method.Code(itemId);
	}
	
	public string GetSmallThumbnailPath() {
		return "Thumb/Char_128/sthumb_" + ITEM_ID_Method.Code(itemId);
	}

	public string GetProfilePath() {
		return "Thumb/Profile_128/profile_" + ITEM_ID_Method.Code(itemId);
	}

	/// <summary>
	/// Orders by item code, and a null argument sorts after this one. Example: codes 120 and 105
	/// give 15, which places this one later.
	/// </summary>
	public int CompareTo(PetInfo that) {
		if (that == null) {
			return -1;
		}
		return ITEM_ID_Method.Code(itemId) - ITEM_ID_Method.Code(that.itemId);
	}
}

public class UserCharData : CharInfo, System.IComparable<UserCharData> {
	
	private int level;
	public int exp;
	
	/// <summary>
	/// Static data comes from GameData by item id, while level and exp come from the user item.
	/// </summary>
	public UserCharData(UserItem item) : base(GameData.GetCharInfo(item.itemId)) {
		Set(item);
	}
	
	public UserCharData(CharInfo info) : base(info) {
		level = 1;
		exp = 0;
	}
	
	/// <summary>
	/// Clamps level to the range 1 to MAX_LEVEL; the five listed characters show the level itself,
	/// and all others show skill 0's value at that level. The value is inserted only when s
	/// contains {0}. Example: level 0 is shown as level 1.
	/// </summary>
	private string GetMainSkill(string s, int level) {
		level = Mathf.Clamp(level, 1, MAX_LEVEL);
		object value = level;
		if (this.itemId == ITEM_ID.BROWN_WONDER || this.itemId == ITEM_ID.BROWN_MUSICIAN ||
			this.itemId == ITEM_ID.CONY_PINKRANGER || this.itemId == ITEM_ID.CONY_ALBA ||
			this.itemId == ITEM_ID.JAMES_HERO) {
			value = level;
		} else {
			value = this.GetSkill(0).GetValue(level);
		}
		if (s.Contains("{0}")) {
			return string.Format(s, value);
		}
		return s; 
	}
	
	public string GetMainSkill1(int level) {  
		return GetMainSkill(this.MainSkill1, level);
	}
	
	public string GetMainSkill2(int level) {
		return GetMainSkill(this.MainSkill2, level);
	}
	
	public void Set(UserItem item) {
		level = item.level;
		exp = item.exp;
	}
	
	public int Level {
		get { return level; }
		set {
			if(this.level != value) {
				this.level = value;
			}
		}
	}
	
	/// <summary>
	/// Returns the base hp; the level argument does not change it.
	/// </summary>
	public int GetHP(int level) {
		return hp;
	}
	
	/// <summary>
	/// Price for reaching the next level, level + 1.
	/// </summary>
	public int GetUpgradePrice() {
		return GetUpgradePrice(level + 1);
	}
	
	public bool IsMaxLevel() {
		return level >= MAX_LEVEL;
	}
	
	/// <summary>
	/// Uses the same item-code ordering as CharInfo.
	/// </summary>
	public int CompareTo(UserCharData other) {
		return base.CompareTo(other);
	}
}

public sealed class CharTabUnlock {
	public readonly Translator name;
	public readonly ITEM_ID_CHAR charId;
	public readonly int unlockId;
	public readonly int unlockCond;
	public readonly int payMissionId;
	
	public CharTabUnlock(int missionId, ITEM_ID_CHAR charId, int unlockId, int unlockCond, Translator trans) {
		this.payMissionId = missionId;
		this.charId = charId;
		this.unlockId = unlockId;
		this.unlockCond = unlockCond;
		this.name = trans;
	}

	public UnlockMission GetUnlockMission() {
		return GameData.GetUnlockMission(unlockId, unlockCond);
	}
	
	public Mission GetPayMission() {
		return MissionManager.Instance[payMissionId];
	}

	/// <summary>
	/// Formats the tab name with skill 3's value at level 1 of the tab's basic character; returns
	/// empty when GameData has no entry for that character.
	/// </summary>
	public string GetTrait() {			 
		CharInfo info = GameData.GetCharInfo(ITEM_ID_CHAR_Method.GetBasicChar(this.charId));
		if (info == null) {
			return string.Empty;
		}
		return string.Format(name.GetString(), info.GetSkill(3).GetValue(1));
	}
	
	public override string ToString() {
		return name.GetString();
	}
}
