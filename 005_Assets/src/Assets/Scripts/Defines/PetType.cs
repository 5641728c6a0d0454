/*
 * Five pet kinds, valued 0 through 4 in declared order.
 */
namespace GameDefine {
	public enum PetType {
		Pet1,
		Pet2,
		Pet3,
		Pet4,
		Pet5
	}
}
