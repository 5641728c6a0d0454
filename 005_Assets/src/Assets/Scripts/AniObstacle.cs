/*
 * Animated obstacle whose clips come from per-map data looked up by its object type. ReStart loads
 * the tk2d animation library and plays a first clip, and Update switches once to the base clip
 * when the obstacle scrolls left of x 700. While PlayerGiant is set, OnRemoveObject flings it
 * right and upward, spinning, until x passes 1200 and it returns to the pool.
 */
using UnityEngine;
using common.util;
using System;
using LitJson;

public class AniObstacle : obstacle
{
	private MultiSortedDictionary<VariousData.Map_Mode,string> tempList;
	
	private tk2dSprite Tk2Sprite;
    public tk2dSpriteAnimator animator;
	public tk2dSpriteAnimation animation;
	
	protected bool playOne;
	private string fileName;
	private bool Null;

	public override void Init()
	{
		base.Init();
		playOne = false;
		
		Tk2Sprite = gameObject.GetComponent<tk2dSprite> ();
		animator 	= gameObject.GetComponent<tk2dSpriteAnimator>();
		
		
		Null = false;
	}

	public override void ReStart()
	{
		PlayerGiant 	= false;

		// The int overload excludes the upper bound, so the upward fling speed is 30 to 999 units
		// per second.
		randYPos = UnityEngine.Random.Range(30,1000);

		tempList = VariousData.GetInstance().ObjTypeImageChangeDataList[(Obj_Type)TypeObj];
		SpriteNameList = tempList[gameInfo.MapMode];
		// A null or empty list returns here, leaving the animator and playOne as they were.
		if(SpriteNameList == null)
			return;
		
		if(SpriteNameList.Count == 0)
			return;
		
		animator.Library 	= CommonResource.GetInstance().GetCollection(SpriteNameList[0]) as tk2dSpriteAnimation;
		// Element 0 names the animation collection and element 1 the clip base name; the first
		// clip played is that name plus "1".
		fileName = SpriteNameList[1];
		animator.Play(fileName+"1");
		playOne = false;
	}

	public override void OnRemoveObject()
	{
		if(PlayerGiant)
		{
			pos = t.position;
			
			// At 2000 units per second, a 60 fps frame (deltaTime about 0.0167) moves it about 33
			// units.
			pos.x += 2000.0f * Time.deltaTime;
			pos.y += randYPos * Time.deltaTime;
			
			t.position = pos;
			
			t.Rotate (new Vector3 (0.0f, 0.0f, -30.0f));
			if(pos.x > 1200f)
			{
				ActiveFalse();
			}
		}
	}

    public void Update()
    {
        if (this.transform.position.x < 700f && !playOne)
        {
            this.animator.Play(fileName);
            playOne = true;
        }
    }
}
