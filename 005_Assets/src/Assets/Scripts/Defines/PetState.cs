/*
 * Internal pet motion states: running, jumping, falling or flying.
 */
namespace GameDefine {
	internal enum PetState {
		STT_RUN,
		STT_JUMP,
		STT_FALL,
		STT_FLY,
	}
}
