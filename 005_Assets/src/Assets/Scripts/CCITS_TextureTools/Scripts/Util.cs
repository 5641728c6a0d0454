using UnityEngine;

namespace CITS.TextureTools{
	/* A simplified vector object so we don't have to use the UnityEngine
	 * version. We're using ints for accuracy and also because the UnityEngine
	 * version is considerably slower once you move outside Unity's main thread.
	 */
	public struct TVec2
	{
		/// <summary>
		/// Being a struct, assignment and arguments copy both fields, and defaults are zero.
		/// </summary>
		public int X;
		public int Y;
	}
	
	/* Same as above but with width and height
	 */
	public struct TVec4
	{
		public int X;
		public int Y;
		public int Z;
		public int W;
	}
}
