/*
 * Internal pet movement kinds: TYPE_RUN is 0 and TYPE_FLY is 1.
 */
namespace GameDefine {
	internal enum PetDoingType {
		TYPE_RUN,
		TYPE_FLY
	}
}
