/*
 * Tagger states NONE, COMEBACK, GOOUT and OUTRUN, with NONE as zero.
 */
namespace GameDefine {
	public enum TaggerState {
		NONE,
		COMEBACK,
		GOOUT,
		OUTRUN
	}
}
