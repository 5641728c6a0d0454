/*
 * Big obstacle pooled as OT_BigObstacle; after base Init, it takes its tk2d sprite from the aniID
 * child.
 */
using UnityEngine;
using LitJson;

public class BigObstacle : obstacle
{
	public GameObject aniID;
	public BigObstacle()
	{
		TypeObj = (int)Obj_Type.OT_BigObstacle;
	}
	
	public override void Init()
	{
		base.Init ();
		
		Sprite = aniID.GetComponent<tk2dSprite> ();
	}
}
