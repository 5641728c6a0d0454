/// <summary>
/// TextureToolEditor Tool
/// Used for tool selections
/// </summary>
namespace TTHelper
{
	/// <summary>
	/// SELECT is zero, so it is the default tool value.
	/// </summary>
	public enum TTEditorTool
	{
		SELECT,
		HAND,
		CROP,
		PENCIL,
		BRUSH
	}
}
