/*
 * Finds up to four animated children of a bonus effect and plays their BonusAni clip together.
 * OnEnable looks for nested Number/Number, Operator/Operator and Star/Star children, plus a child
 * pair named by the Bonus field. Missing ones stay null and BonusEffectPlay skips them.
 * BonusEffectIsPlay reports only on the Number child.
 */
using UnityEngine;

public class GameEffectChaild : MonoBehaviour {
	Transform t;
	public string Bonus;
	Transform tempTransform;
	GameObject[] childObj = new GameObject[4];
	public GameEffectChaild ()
	{
	}
	void Start () {
	
	}
	
	void OnEnable () 
	{
		t = transform;
		// Lookups run only while no Number child is cached, so later enables reuse the cached
		// objects.
		if( childObj[0] == null )
		{
			tempTransform = t.FindChild("Number");
			if( tempTransform != null )
				childObj[0] = tempTransform.FindChild("Number").gameObject;
			
			tempTransform = t.FindChild("Operator");
			if( tempTransform != null )
				childObj[1] = tempTransform.FindChild("Operator").gameObject;
			
			tempTransform = t.FindChild("Star");
			if( tempTransform != null )
				childObj[2] = tempTransform.FindChild("Star").gameObject;
			
			tempTransform = t.FindChild(Bonus);
			if( tempTransform == null ) 
				tempTransform=null;
			if( t.FindChild(Bonus).FindChild(Bonus)==null ) 
				tempTransform=null;
			childObj[3] = t.FindChild(Bonus).FindChild(Bonus).gameObject;
		}
	}

	void Update () {
	
	}
	
	public bool BonusEffectIsPlay()
	{
		if( childObj[0] == null ) return false;
		return GameObjectExtMethod.IsPlayingEx(childObj[0].animation, "BonusAni");
	}
	public void BonusEffectPlay()
	{
		for( int i = 0 ; i < 4 ; ++ i )
		{
			if( childObj[i] != null )
				childObj[i].animation.Play("BonusAni");
		}
	}
}
