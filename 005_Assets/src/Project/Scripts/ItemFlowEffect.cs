/*
 * Moves an item one flow step: Flow records the start position and direction and restarts the
 * effect. Action slides the item along transform.right by flowDistance times interp while easing y
 * and z toward the y and z targets.
 */
using UnityEngine;

public class ItemFlowEffect : AbstractEffect {
	
	private const float LEFT = -1f;
	private const float RIGHT = 1f;
	
	private Vector3 mPos;
	private Vector3 dir;
	public float z = 0;
	public float y = 0;
	public float flowDistance = 1f;
	protected override void Initialize() {
	}
	
	public void Flow(FlowDir fDir) {
		enable = true;
		if(fDir == FlowDir.Left) {
			dir = transform.right * LEFT + Vector3.forward * z;
		}
		else if(fDir == FlowDir.Right) {
			dir = transform.right * RIGHT + Vector3.forward * z;
		}
		else {
			dir = Vector3.forward * z;
		}
		mPos = transform.localPosition; 
		time = 0;
	}
	
	public void FlowToRight() {
		Flow(FlowDir.Right);
	}
	
	public void FlowToLeft() {
		Flow(FlowDir.Left);
	}
	
	private float Interp(float interp , float origin , float target) {
		return (origin * (1f - interp)) + (target * interp);
	}
	
	protected override void Action(float interp) {
		// The z from dir is replaced by the Interp line; for example, interp 0.5, mPos.z 0 and z 2
		// give 1.
		Vector3 lPos = mPos + dir * flowDistance * interp;
		lPos.y = Interp(interp , mPos.y , y);
		lPos.z = Interp(interp , mPos.z , z);
		transform.localPosition = lPos;
	}
}
