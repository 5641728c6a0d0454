/*
 * Lobby views, ranking or store, with RANKING as the zero default.
 */
namespace GameDefine {
	public enum LobbyState {
		RANKING,
		STORE
	}
}
