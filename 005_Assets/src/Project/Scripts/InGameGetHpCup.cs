/*
 * Moves a cup from a world object's screen position toward the HP bar, then shows the HP-up effect
 * and deactivates itself about a second later.
 */
using UnityEngine;

public class InGameGetHpCup : MonoBehaviour {
	
	public Camera srcCam;
	public Transform srcObj;
	
	public Camera dstCam;
	public Transform dstCup;
	public Transform dstHpBar;
	public Vector3 offset;
	
	private Vector3 toHpBarDirection;
	
	public GameObject Effect_ui_hp_up;
		
	private float deley;
	void OnEnable()
	{
		var screenPos = srcCam.WorldToScreenPoint(srcObj.position  + offset);
		var objPos = dstCam.ScreenToWorldPoint( screenPos );
		objPos.z = 0;	
		dstCup.position = objPos;
		
		Vector3 cupTargetPos = dstHpBar.position;
		cupTargetPos = new Vector3(cupTargetPos.x - 0.08f , cupTargetPos.y + 0.008f , cupTargetPos.z);
		toHpBarDirection  = cupTargetPos - dstCup.position;
		toHpBarDirection.Normalize();
	}
	
	void LateUpdate()
	{
		if(this.dstHpBar.position.y < this.dstCup.position.y) { 
			Effect_ui_hp_up.transform.localPosition = new Vector3(0 , -10 , 0);
			Effect_ui_hp_up.SetActive(true);
			if(deley < 0)	this.gameObject.SetActive(false);
			deley -= Time.deltaTime;
		}
		else {
			// Moves 1/60 unit per frame, so the speed follows the frame rate; deley resets to 1
			// until the cup rises past the bar's height.
			this.dstCup.position += toHpBarDirection/60;			
			deley = 1;			
		}
	}
}
