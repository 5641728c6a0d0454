/// <summary>
/// Holds one mission definition in read-only fields. The short constructor makes a hidden mission
/// with no reward, null categories and icon id 0. The icon sprite name is built by prefixing
/// "mission_" to the icon id. Title asks the Translator for its string on every access, and the
/// reward checks compare rewardType with coin and ruby item ids.
/// </summary>
public class MissionInfo {
	public readonly int id;
	public readonly string iconSprite;
	public readonly string category1;
	public readonly string category2;
	public readonly Translator title;
	public readonly int threshold;
	public readonly ITEM_ID rewardType;
	public readonly int rewardValue;
	public readonly bool hidden;
	public readonly bool reset;

	public MissionInfo(int id, Translator title, int threshold, bool reset) : this(id, title, threshold, 0, null, null, ITEM_ID.NONE, 0, true, reset) {}

	public MissionInfo(int id, Translator title, int threshold, int iconId, string category1, string category2, ITEM_ID rewardType, int rewardValue, bool hidden, bool reset) {
		this.id = id;
		this.iconSprite = "mission_" + iconId;
		this.category1 = category1;
		this.category2 = category2;
		this.title = title;
		this.threshold = threshold;
		this.rewardType = rewardType;
		this.rewardValue = rewardValue;
		this.hidden = hidden;
		this.reset = reset;
	}

	public string Title {
		get { return title.GetString(); }
	}

	public bool IsCoinReward() {
		return rewardType == ITEM_ID.GAME_MONEY;
	}

	public bool IsRubyReward() {
		return ITEM_ID_Method.IsRuby(rewardType);
	}

	public string GetMissionSpriteName() {
		return iconSprite;
	}
	}
