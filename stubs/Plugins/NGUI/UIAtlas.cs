// Stand-in for NGUI: UIAtlas, a material and the names of the sprites in it.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
	}

	public Material spriteMaterial;
	public List<Sprite> spriteList = new List<Sprite>();

	public List<string> GetListOfSprites()
	{
		List<string> list = new List<string>();
		foreach (Sprite s in spriteList)
		{
			list.Add(s.name);
		}
		return list;
	}
}
