// Stand-in for NGUI: UITexture, a widget showing one texture (holds its texture and material).
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] Material mMaterial;

	public Texture mainTexture;

	public override Material material
	{
		get { return mMaterial; }
		set { mMaterial = value; }
	}
}
