// Stand-in for NGUI: UISprite, a sprite of an atlas (holds its atlas and sprite name).
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	public override Material material
	{
		get { return atlas != null ? atlas.spriteMaterial : null; }
	}
}
