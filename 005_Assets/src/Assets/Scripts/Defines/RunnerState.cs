/*
 * Runner states; STT_READY is last with value 4, so the zero default is STT_RUN.
 */
namespace GameDefine {
	public enum RunnerState {
		STT_RUN,
		STT_JUMP,
		STT_FALL,
		STT_DIE,
		STT_READY
	}
}
