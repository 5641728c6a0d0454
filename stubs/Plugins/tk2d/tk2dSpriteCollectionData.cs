// Stand-in for 2D Toolkit: a sprite collection, its sprites' definitions, textures and materials.
using UnityEngine;

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];
	public Texture[] textures;
	public Material[] materials;

	// Set on a collection loaded at run time (from a bundle), whose textures and materials are destroyed with it.
	public bool Transient;

	public int GetSpriteIdByName(string name)
	{
		return GetSpriteIdByName(name, 0);
	}

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
		{
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
				return i;
		}
		return defaultValue;
	}
}
