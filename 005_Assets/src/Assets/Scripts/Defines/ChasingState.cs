/*
 * Chase stages NONE, READY, CREATED, JOIN and END, valued 0 to 4.
 */
namespace GameDefine {
	public enum ChasingState {
		NONE,
		READY,
		CREATED,
		JOIN,
		END
	}
}
