/*
 * Kinds of in-game items: two dashes, a shield and a relay.
 */
namespace GameDefine {
	public enum GameItemType {
		FirstDash,
		LastDash,
		Shield,
		Relay,
	}
}
