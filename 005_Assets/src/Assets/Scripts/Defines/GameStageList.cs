/*
 * Game stages, with MAX_GAME_STAGE last so its value, 3, counts the stages before it.
 */
namespace GameDefine {
	public enum GameStageList {
		Stage0,
		Stage1,
		Fever0,
		MAX_GAME_STAGE
	}
}
