using UnityEngine;

namespace common.util
{
	/// <summary>
	/// The parameter of a button's call: the game sets methodParam to the cell's data, and the button's
	/// UIButtonMessage (whose method is this) sends it to its target instead of the button.
	/// </summary>
	public class MethodCall : MonoBehaviour
	{
		public object methodParam;
	}
}
