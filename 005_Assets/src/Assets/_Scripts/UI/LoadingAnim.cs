/*
 * Flipbook sprite animation for the loading screen. OnEnable picks an atlas, InitAtlas sorts its
 * sprite names and starts at the first, and Update advances one name every 1/fps seconds, wrapping
 * at the end.
 */
using System;
using UnityEngine;

public class LoadingAnim : MonoBehaviour
{
	public float fps = 20f;
	public UIAtlas[] atlas;
	
	public UISprite sprite;
	private float time;

	private string[] spriteNames;
	private int index = 0;
	
	private UIPanel panel;
	private int renderQueue;
	
	void Update()
	{
		// An fps of zero freezes the current frame.
		if (fps == 0f) return;

		time += Time.deltaTime;
		
		if (time >= 1 / fps)
		{
			NextSprite();
			// Subtracting keeps the leftover time: at 20 fps each frame lasts 0.05 s, so 0.07 s
			// advances one frame and carries 0.02 s.
			time -= 1 / fps;
		}
	}
	
	public void OnEnable()
	{
		panel = common.util.TransformUtil.FindComponentUpward<UIPanel>(transform);
		panel.Init();
		renderQueue = panel.renderQueueMap[sprite.material];
		UIAtlas a = null;
		
		if (UserAccount.SelectedGameCharID == ITEM_ID.NONE || atlas.Length != 5)
		{
			int index = UnityEngine.Random.Range(0, atlas.Length-1);
			a = atlas[index];
		}
		else
		{
			switch (UserAccount.SelectedGameCharID.GetCharType())
			{
			   case ITEM_ID_CHAR.BROWN: a = atlas[0]; break;
			   case ITEM_ID_CHAR.CONY:  a = atlas[1]; break;
			   case ITEM_ID_CHAR.MOON:  a = atlas[2]; break;
			   case ITEM_ID_CHAR.JAMES: a = atlas[3]; break;
			   case ITEM_ID_CHAR.SALLY: a = atlas[4]; break;
			}
		}
		
		InitAtlas( a );
		NextSprite();
		
	}
	
	void InitAtlas(UIAtlas a)
	{
		// The new atlas material gets the render queue the panel used for the sprite's old
		// material.
		panel.renderQueueMap[a.spriteMaterial] = renderQueue;
		index = 0;
		spriteNames = a.GetListOfSprites().ToArray();
		Array.Sort<string>(spriteNames);
		
		time = 0;
		sprite.atlas = a;
		sprite.spriteName = spriteNames[0];
		sprite.MakePixelPerfect();
		
		
	}
	
	void NextSprite()
	{
		index = (index + 1) % spriteNames.Length;
		sprite.spriteName = spriteNames[index];
	}
}
