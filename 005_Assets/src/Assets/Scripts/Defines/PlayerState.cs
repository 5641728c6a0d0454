/*
 * Internal player states for movement, death, last move, game over and ready.
 */
namespace GameDefine {
	internal enum PlayerState {
		STT_RUN,
		STT_JUMP,
		STT_JUMP_SMALL,
		STT_FALL,
		STT_FLY,
		STT_DIE,
		STT_LASTMOVE,
		STT_GAMEOVER,
		STT_READY
	}
}
