/*
 * Keeps a UI object over a world-space target plus the revisePos offset. The point goes from world
 * space to the world camera's viewport, then to the GUI camera's world space, with z flattened to
 * 0.
 */
using UnityEngine;

public class UiFollowingBehaviour : MonoBehaviour {

    public Camera worldCamera;
	public Camera guiCamera;
	public GameObject target;
    Transform t, targetTransform;
    public Vector3 revisePos;
    Vector3 pos;
    Vector3 tpos;
	// Use this for initialization
	void Awake () {
        t = transform;
		targetTransform = target.transform;
		// Running Update once here places the UI before the first frame renders.
		Update ();
	}

    void FollowingGameObject(Vector3 _worldPos)
    {
        pos = worldCamera.WorldToViewportPoint(_worldPos);
		// The GUI camera is looked up by this object's layer only when none was assigned.
		if(guiCamera==null)guiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        pos = guiCamera.ViewportToWorldPoint(pos);
        pos.z = 0f;
        t.position = pos;
    }
    
    void Update()
    {
        tpos = targetTransform.position + revisePos;
		FollowingGameObject(tpos);
    }
}
