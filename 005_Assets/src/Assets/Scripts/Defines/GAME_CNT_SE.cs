namespace GameDefine {
	// The countdown's pictures before a run (InGameUiController.countdownObj slots).
	public enum GAME_CNT_SE {
		GAMECOUNT_1_NUM,
		GAMECOUNT_2_NUM,
		GAMECOUNT_3_NUM,
		GAMECOUNT_GO_NUM,
		GAMECOUNT_INTROBOSS,
		GAMECOUNT_MARK,
		GAMECOUNT_MAX
	}
}
