/*
 * Shows a cursor marker that tracks the player while the marker's first child animation plays, and
 * hides the marker when the animation stops. Init caches the transform and animation and
 * deactivates the object, so it must run before ShowCursor. ShowCursor starts the animation and a
 * coroutine that moves the marker every frame.
 */
using UnityEngine;
using System.Collections;

public class PlayerCursorBehvaiour : MonoBehaviour {

	Camera worldCamera;
	Camera guiCamera ;
	Animation cursorAnimation;
	Transform transPlayer;
	Transform t;
	Vector3 pos;
	Vector3 tpos;

    public void Init()
    {
        t = transform;
        t.gameObject.SetActive(false);
        worldCamera = tk2dCamera.inst.GetComponent<Camera>();
		guiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		cursorAnimation = t.GetChild(0).animation;
	}

	public void ShowCursor()
	{
        transPlayer =Player.Instance.transform;

		t.gameObject.SetActive(true);	
		
		t.localPosition = transPlayer.localPosition;

		cursorAnimation.PlayEx ();
		StartCoroutine (CursorDoing ());
    }
	IEnumerator CursorDoing()
	{
		while (cursorAnimation.isPlaying) {
			tpos = transPlayer.localPosition;
			// The x is mirrored and shifted and the y is lowered, so a player at (100, 200) puts
			// the cursor at (-170, 100).
			tpos.x = -tpos.x-70f;
			tpos.y = tpos.y - 100f;
			tpos.z = 0f;
			t.localPosition = tpos;
			yield return null;
		}

		t.gameObject.SetActive(false);
	}
}
