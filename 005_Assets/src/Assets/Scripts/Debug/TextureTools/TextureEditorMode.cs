/// <summary>
/// Texture Editor Mode
/// Used for tracking states
/// </summary>
namespace TTHelper
{
	/// <summary>
	/// DEFAULT is zero, the value an unset field of this type holds.
	/// </summary>
	public enum TextureEditorMode
	{
		DEFAULT,
		LOAD,
		EDIT_RESIZE_IMAGE
	}
}
