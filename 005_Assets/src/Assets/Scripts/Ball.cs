/*
 * Pooled bonus-time thrower tagged with the ball-controller type. Init caches the BallCtrl
 * component from the linked GameObject, and each ReStart resets that controller's scale to one and
 * plays one of four throw animations at random.
 */
using UnityEngine;
using System;
using LitJson;

public class Ball : BaseObject
{
	public GameObject BallCtrl;
	private BallCtrl ballCtrl;
	
	private bool AniPlay;
	
	public BallTrail ballTrail;
	
	public Ball()
	{
		TypeObj = (int)Obj_Type.OT_BallCtrl;
	}
	
	public override void Init ()
	{
		base.Init ();
		
		ballCtrl = BallCtrl.GetComponent<BallCtrl>();
	}
	
	private void Step1()
	{
	    ballCtrl.animation.Stop ();
		
		// The int overload of Random.Range excludes 4, so cases 0 to 3 cover every result.
		switch( UnityEngine.Random.Range( 0, 4 ) )
		{
		case 0:
		    ballCtrl.animation.PlayEx ("Minigame_throw01");
			break;
		case 1:
		    ballCtrl.animation.PlayEx ("Minigame_throw02");
			break;
		case 2:
		    ballCtrl.animation.PlayEx ("Minigame_throw03");
			break;
		case 3:
		    ballCtrl.animation.PlayEx ("Minigame_throw04");
			break;
		}

		AniPlay = true;
	}
	
	private void Step2()
	{
		ballTrail.StartTrail();
	}
	
	private void Step3()
	{
	}
	
	private void Step4()
	{
		ActiveFalse();
		ballTrail.ClearTrail();
	}
	
	public override void ReStart()
	{
		ballCtrl.transform.localScale = Vector3.one;
		Step1();
	}
}
