// The runners, in the order of GameData.GetCharacterTypeIndex (item id / 1000 % 10) and RaceManager.ai_Runner;
// PC_TRAMP_EVENT keys the trample event in GameInfo.RankingList.
public enum Charactor_TYPE
{
	PC_BROWN = 0,
	PC_CONY = 1,
	PC_MOON = 2,
	PC_JAMES = 3,
	PC_TRAMP_EVENT
}
