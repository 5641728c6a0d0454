/*
 * Two-way stage marker: HEAD is zero and TAIL is one.
 */
namespace GameDefine {
	public enum StageSwitch {
		HEAD,
		TAIL
	}
}
