using UnityEngine;

// Plays the frames (sprite names) on its UISprite once at fps, then tells the listener (if any) it has ended.
public class UISpriteAnim : MonoBehaviour {
	public UISprite sprite;
	public string[] frames;
	public float fps = 15f;
	private UIAnimEventListener listener;
	private float time = -1f;

	public new Animation animation {
		get { return GetComponent<Animation>(); }
	}

	public void Begin(UIAnimEventListener l) {
		listener = l;
		time = 0f;
		SetFrame(0);
	}

	void Update() {
		if (time < 0f)
			return;
		time += Time.deltaTime;
		int frame = (int)(time * fps);
		if (frames == null || frame >= frames.Length) {
			time = -1f;
			if (listener != null)
				listener.OnAnimEnd();
			return;
		}
		SetFrame(frame);
	}

	private void SetFrame(int frame) {
		if (sprite != null && frames != null && frame < frames.Length)
			sprite.spriteName = frames[frame];
	}
}
