/*
 * Holds item, upgrade and pet definitions and the user's state layered on top of them. ItemInfo
 * carries the id, product id, thumbnail name, localized name and gold and ruby prices, and sorts
 * by order and then by item code. InGameItemInfo adds skill text and a function string, and
 * InGameItemData adds the owned count and level, pricing level-up items from the LevelUpItemInfo
 * table that GameData returns. LevelUpItemInfo stores per-level values and costs indexed by level
 * minus one. PetInfo adds grade, HP, unlock mission, skills, upgrade prices and a timed event, and
 * UserPetData adds the user's level and experience taken from a UserItem.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class ItemInfo : IComparable<ItemInfo>
{

	public const string START_DASH = "EFFECT_START_DASH";
	public const string SHIELD = "EFFECT_SHIELD";
	public const string RELAY = "EFFECT_RELAY";
	public const string TEN_PERCENT = "EFFECT_10_PERCENT_POINT";
	public const string DOUBLE_GOLD = "EFFECT_DOUBLE_GOLD";
	public const string GOLD_START_MAGIC = "EFFECT_GOLD_START_MAGIC";
	public const string GOLD_COIN_MAGIC = "EFFECT_GOLD_COIN_MAGIC";
	public const string LAST_SPURT = "EFFECT_LSAT_SPURT";
	public const string REVIVE = "EFFECT_ONE_MORE_CHANCE";

		
	public readonly ITEM_ID			itemId;
	public readonly string 			productId;
	public readonly string			thumbName;
	
	protected readonly Translator name;
	
	private readonly int			gold;
	private readonly int 			ruby;

	/// <summary>
	/// Primary sort key in CompareTo; ties fall back to the item code.
	/// </summary>
	public int						order;
	
	public ItemInfo(ITEM_ID itemId, string productId, string imageName, Translator name, int gold, int ruby)
	{
		this.itemId = itemId;
		this.productId = productId;
		this.thumbName = imageName;
		
		this.name = name;
		this.gold = gold;
		this.ruby = ruby;
	}
	
	/// <summary>
	/// Copy constructor; the Translator reference is shared with the source rather than duplicated.
	/// </summary>
	public ItemInfo(ItemInfo that): this(that.itemId, that.productId, that.thumbName, that.name, that.gold, that.ruby)
	{
	}
	
	public string Name { get { return name.GetString(); } }
	public virtual int Gold { get { return gold; } }
	public virtual int Ruby { get { return ruby; } }
	
	
	public string GetLineWrappedName()
	{
		// Puts each word on its own line, e.g. "Double Gold" becomes "Double\nGold".
		return name.GetString().Replace(" ", "\n");
	}

	public bool IsGoldAfforable()
	{
		// Uses the virtual Gold, so for a level-up item this compares the cost of the next level.
		return Gold <= UserAccount.Gold;
	}

	public bool IsRubyAfforable()
	{
		return Ruby <= UserAccount.Ruby;
	}
	
	public virtual string GetProductId(int nextLevel)
	{
		// No separator is added: productId "P" with nextLevel 3 gives "PLEVEL_3".
		return productId + "LEVEL_" + nextLevel;
	}
	
	
	
	public override string ToString ()
	{
		if(name == null) return itemId.ToString();
		return name.GetString();
	}
	
	public int CompareTo(ItemInfo other)
	{
		if(order != other.order)
			return order - other.order;
		
		return ITEM_ID_Method.Code(itemId) - ITEM_ID_Method.Code(other.itemId);
	}
	
	
	
	
}

public class InGameItemInfo : ItemInfo
{
	
	public readonly Translator	skill;
	public readonly string 		function;
	
	public InGameItemInfo(ITEM_ID itemId, string productId, int gold, int ruby, Translator name, Translator skill, string function)
		: base(itemId, productId, null, name, gold, ruby)
	{
		this.function = function;
		this.skill = skill;
	}
	
	
	public InGameItemInfo(InGameItemInfo that)
		:this(that.itemId, that.productId, that.Gold, that.Ruby, that.name, that.skill, that.function)
	{}
	
	
	public string Skill { get {return skill.GetString(); } }
	

	
}

public sealed class LevelUpItemInfo
{
	/// <summary>
	/// Size of the per-level arrays: levels 1 to 20 map to indexes 0 to 19.
	/// </summary>
	public static readonly int MAX_LEVEL = 20;
	public static ITEM_ID[] ID =   new ITEM_ID[]{ITEM_ID.UPGRADE_STAR,                    ITEM_ID.UPGRADE_BONUS_TIME,   ITEM_ID.UPGRADE_STAMINA};
	
    public Translator name;
    public Translator desc;
	
	public string Name { get { return name.GetString();} }
	public string Desc { get { return desc.GetString();} }

	
	
	public ITEM_ID itemId;
    public string productId;
    public float[] upgradeValue = new float[MAX_LEVEL];
	public int[] cost = new int[MAX_LEVEL];


	
    public LevelUpItemInfo() { }

    public float GetValue(int level)
    {
        // Level 1 maps to index 0, and zero or negative levels are treated as level 1.
        if (level <= 0)
            level = 1;

        return upgradeValue[level - 1];
    }

	public int GetCost(int level)
	{
		if(level <= 0)
			level = 1;

		return cost[level - 1];
	}
	
    public float GetCurrentValue()
    {
		// Reads the user's current level, with levels 0 and 1 both reading index 0; e.g. level 5
		// reads upgradeValue[4].
		int level = Mathf.Max(0, UserAccount.GetInGameItemData(itemId).Level - 1);
		return upgradeValue[level];
    }
	

    
}
public class InGameItemData : InGameItemInfo
{
	
	private int 	count;
	private int		level;
	
	/// <summary>
	/// The level starts at 0 until it is set.
	/// </summary>
	public InGameItemData(InGameItemInfo item, int count) : base(item)
	{
		this.count = count;
	}
		
	public int Count { get { return count; } set { count = value; } }
	
	
	public int Level { get { 
			// In offline mode a level of 0 reads as 1, but only through this property.
			// GetUpgradePrice, IsMaxLevel and GetLevelUpValue read the field and still see 0.
			if(UiGamePanelController.isOffLineMode)
			{
				return Mathf.Max(1, level);
			}
			return level;

		} set { 
			
			if(level != value)
			{
				level = value; 

			}
			
		} }
		
		
		
	public int GetUpgradePrice()
	{
		// Asks for the next level's price, e.g. at level 3 it returns level 4's cost, cost[3].
		return GetUpgradePrice(level + 1);
	}
	
	public int GetUpgradePrice(int level)
	{
		// The max-level check looks at the stored level, not at the argument.
		if(IsMaxLevel())
			return 0;
		
		if(level <= 0)
			level = 1;
		
		return GetLevelUpInfo().GetCost(level);
	}
	
	public bool IsMaxLevel()
	{
		return level >= LevelUpItemInfo.MAX_LEVEL;
	}
	
	public override int Gold
	{
		get
		{
			if(ITEM_ID_Method.IsLevelUp(itemId))
			{
				LevelUpItemInfo info = GetLevelUpInfo();
				// At max level the gold price becomes int.MaxValue, so IsGoldAfforable returns
				// false.
				if(IsMaxLevel())
					return int.MaxValue;
				
				// Uses the Level property, so the offline fallback applies here, unlike in
				// GetUpgradePrice.
				return info.GetCost(Level + 1);
			}
			
			return base.Gold;
		}
	}
	
	public float GetLevelUpValue()
	{
		return GameData.GetLevelUpInfo(itemId).GetValue(level);
	}
	
    public LevelUpItemInfo GetLevelUpInfo()
    {
        return GameData.GetLevelUpInfo(itemId);
    }
	
	public override string GetProductId(int nextLevel)
	{
		LevelUpItemInfo info = GetLevelUpInfo();
		if(info != null)
			return info.productId + "" + nextLevel;
		
		return base.GetProductId(nextLevel);
	}
	
	
}



public class PetInfo : ItemInfo, IComparable<PetInfo>
{

    public readonly string                  theme;
	public readonly CHAR_GRADE 				grade;
	public readonly int 					hp;
	public readonly int						openMissionId;
	public readonly int						openMissionOpt;
	public readonly int						maxLV;
	
	public readonly List<SkillAbility> 		skills;
	public readonly int[] 					upgradePrice;
	
	public readonly Translator				mainSkill1;
	public readonly Translator				mainSkill2;
	public readonly Translator				skillSummary;
	
	private ItemEventType					eventType;
	private double							eventScale;
	private DateTime						eventBeginDate;
	private DateTime						eventEndDate;
	public Product							saleProduct;
	public readonly DateTime openDate;
	
	public PetInfo(ItemInfo item, CHAR_GRADE grade, int hp, int openMissionId, int openMissionOpt, List<SkillAbility> skills, int[] upgradePrice, Translator mainSkill1, Translator mainSkill2, Translator skillSummary, DateTime openDate)
		: base(item)
	{
		this.grade = grade;
		this.hp = hp;
		this.openMissionId = openMissionId;
		this.openMissionOpt = openMissionOpt;
		this.skills = skills;
		// Copies the price array, so later changes to the caller's array do not reach this pet;
		// the skills list is kept by reference.
		this.upgradePrice = new int[upgradePrice.Length];
		Array.Copy(upgradePrice, this.upgradePrice, upgradePrice.Length);
		
		this.mainSkill1 = mainSkill1;
		this.mainSkill2 = mainSkill2;
		this.skillSummary = skillSummary;
		this.openDate = openDate;
	}

    public PetInfo(PetInfo that) : this(that, that.grade, that.hp, that.openMissionId, that.openMissionOpt, that.skills, that.upgradePrice, that.mainSkill1, that.mainSkill2, that.skillSummary, that.openDate)
    {

    }
	
	public string MainSkill1 { get { return mainSkill1.GetString();} }
	public string MainSkill2 { get { return mainSkill2.GetString();} }
	
	public string GetSkillSummary(int level)
	{
		string ret = skillSummary.GetString();
		if(ret.Contains("{0}"))
			return string.Format(ret, GetSkill(0).GetValue(level));
		
		return ret;
	}
	
	public void SetEvent(ItemEventType type, DateTime begin, DateTime end,double scale)
	{
		eventType = type;
		eventScale = scale;
		
		// A begin date of zero ticks leaves the previous dates in place. Otherwise both dates are
		// moved nine hours earlier before GetEventType compares them with UTC time.
		if (begin.Ticks > 0) {
			eventBeginDate = begin.AddHours (-9);
			eventEndDate = end.AddHours (-9);
		}
	}
	
	public ItemEventType GetEventType()
	{
		DateTime now = DateTime.UtcNow;
		// The event type wins only between its begin and end dates, inclusive. Otherwise a pet
		// within seven days of openDate shows icon_new, and after that the stored type is returned
		// even outside its window.
		if(eventType != ItemEventType.Null && now.CompareTo(eventBeginDate) >= 0 && now.CompareTo(eventEndDate) <= 0)
		{
			return eventType;
		}
		if (now.CompareTo(openDate.AddDays(7)) < 0)
			return ItemEventType.icon_new;
		return eventType;
	}
	
	public DateTime GetEventBeginDate()
	{
		return eventBeginDate;
	}
	
	public DateTime GetEventEndDate()
	{
		return eventEndDate;
	}
	
	public double GetEventScale()
	{
		return eventScale;
	}
	
	
	public int GetUpgradePrice(int level)
	{
		// Prices are indexed by level minus one; levels above MAX_LEVEL (10) cost 0, and zero or
		// negative levels read level 1.
		if(level > MAX_LEVEL)
			return 0;
		
		if(level <= 0)
			level = 1;
		
		return upgradePrice[level - 1];
	}
	
	public SkillAbility GetSkill(int i)
	{
		return skills[i];
	}
	
	public string GetThumbnailPath()
	{
		return "Thumb/Pet_128/thumb_" + ITEM_ID_Method.Code(itemId);
	}
	
	public string GetSmallThumbnailPath()
	{
		return "Thumb/Pet_128/thumb_" + ITEM_ID_Method.Code(itemId);
	}
	
	public string GetLockedThumbnailPath()
	{
		return "thumb_" + thumbName;
	}
	
	public string GetProfileSpriteName()
	{
		return GetThumbnailPath();
	}
	
	public string GetCharTypeName()
	{
		return ITEM_ID_CHAR_Method.GetName(ITEM_ID_Method.GetCharType(itemId)).ToLower ();
	}
	
	public UnlockMission GetMission()
	{
		return GameData.GetUnlockMission(openMissionId, openMissionOpt);
	}
	
	
	
	/// <summary>
	/// Pet level cap; it also sizes SkillAbility's per-level value arrays.
	/// </summary>
	public static readonly int MAX_LEVEL = 10;
	

	public int CompareTo(PetInfo that)
	{
		// A null comparand sorts after this one.
		if(that == null)
			return -1;
		
		if(grade != that.grade)
			return (int) grade - (int) that.grade;
		
		return ITEM_ID_Method.Code(itemId) - ITEM_ID_Method.Code(that.itemId);
	}
	

	
}


public class UserPetData : PetInfo, IComparable<UserPetData>
{
	
	private int 		level;
	public  int 		exp;

	
	/// <summary>
	/// Starts from the catalog definition for this id, with level and exp at zero.
	/// </summary>
	public UserPetData(ITEM_ID itemId) : base(GameData.GetPetInfo(itemId))
	{}
	
	public UserPetData(UserItem item) : base(GameData.GetPetInfo(item.itemId))
	{
		Set(item);
	}

    public string GetMainSkill1(int level)
    {
        string ret = MainSkill1;
        if (ret.Contains("{0}"))
            return string.Format(ret, GetSkill(0).GetValue(level));

        return ret;
    }

    public string GetMainSkill2(int level)
    {
        string ret = MainSkill2;
        if (ret.Contains("{0}"))
            return string.Format(ret, GetSkill(0).GetValue(level));

        return ret;
    }
	


	public void Set(UserItem item)
	{
		level = item.level;
		exp = item.exp;
	}
	
	public int Level
	{
		get {return level;} 
		set {
			if(level != value)
			{
				level = value; 
			}
		}
	}
	
	

	public int GetUpgradePrice()
	{
		// Returns 0 at MAX_LEVEL; otherwise level 3 asks GetUpgradePrice(4), which is
		// upgradePrice[3].
		if(IsMaxLevel())
			return 0;
		
		return GetUpgradePrice(level + 1);
	}
	

	public bool IsMaxLevel()
	{
		return level >= MAX_LEVEL;
	}

	public int CompareTo(UserPetData that)
	{
		// Same order as PetInfo: grade first, then item code.
		return CompareTo((PetInfo) that);
	}

	
}
