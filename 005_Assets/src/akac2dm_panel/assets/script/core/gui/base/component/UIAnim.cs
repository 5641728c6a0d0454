using UnityEngine;

// A widget group that is shown or hidden; showing plays the object's Animation (e.g. an alarm popping up).
public class UIAnim : MonoBehaviour {
	public void SetVisible(bool visible) {
		gameObject.SetActive(visible);
		Animation anim = GetComponent<Animation>();
		if (visible && anim != null)
			anim.Play();
	}
}
