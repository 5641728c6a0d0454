// Speed steps of a run (second index of GameInfo.GameMoveRec/JumpSpeedRec/GravityRec).
public enum EnermyType
{
	Normal,
	Political,
	Teacher,
	Youtuber,
	Boss,
	Coach
}
