/*
 * Declares resizing a Texture2D to new dimensions, optionally with a kernel taking an int and a
 * float.
 */
using UnityEngine;

namespace TTHelper
{
	public interface ITextureResizer
	{
		Texture2D ExecuteImmediate ( Texture2D source, int newWidth, int newHeight );

		Texture2D ExecuteImmediate(
			Texture2D source,
			int newWidth,
			int newHeight,
			System.Func<int, float, float> kernel );
	}
}
