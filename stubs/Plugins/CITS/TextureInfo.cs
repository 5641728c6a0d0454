// Stand-in for CITS TextureTools: TextureInfo, the settings a texture worker is handed (the repo holds only the
// workers' interface, and nothing reads a member of it).
namespace CITS.TextureTools
{
	public class TextureInfo
	{
	}
}
