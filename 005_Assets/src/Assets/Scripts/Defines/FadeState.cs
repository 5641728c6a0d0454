/*
 * Fade status: none, fading in or fading out, with NONE as zero.
 */
namespace GameDefine {
	public enum FadeState {
		NONE,
		FADEIN,
		FADEOUT
	}
}
