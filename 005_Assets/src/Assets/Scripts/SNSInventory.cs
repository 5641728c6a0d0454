/*
 * Field-only records for social profiles, ranking rows, owned character items and user events;
 * RankingData alone has behavior, a shallow copy.
 */
using System;
using System.Collections.Generic;

public class Profile {
	
	public string msg;
	public bool sallyHave;
}
public class RankingData {
	
	public string name;
	public long id;
	public string mid;
	public UserProfile profile;
	public double maxPoint;
	public bool canRequestHeart;
	public bool canHeart;
	public int rank;
	public string imageURL;
	
	/// <summary>
	/// MemberwiseClone copies fields shallowly, so the copy shares the same UserProfile object as
	/// the original and a change to that profile shows in both.
	/// </summary>
	public RankingData Clone() {
		return this.MemberwiseClone() as RankingData;
	}
}
public class UserProfile {
	
	public string name;
	public string mid;
	public long memberNo;
	public int level;
	public bool jackpotExposureFlag;
	public string imageUrl;
	public string msg;
	public bool sendPossible;
	public List<CharacterItem> characterItemList;
	public bool jamesStampComplete;
	public string lastConnectionTime;
	public int stageItemId;
	public int acceptMaxJackpotAmount;
	public bool brownStampComplete;
	public bool moonStampComplete;
	public bool conyStampComplete;
	public int maxCombo;
	public bool jessicaStampComplete;
	public int stampCount;
	public int winJackpotCount;
}
public class CharacterItem {
	
	public int level;
	public int itemId;
	public int slotId;
}
public class UserEvent {
	
	public int eventSeq;
	public int eventId;
	public string productId;
	public bool useYn;
	public DateTime regDate;
}
