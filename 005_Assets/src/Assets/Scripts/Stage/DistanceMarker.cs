/*
 * Keeps a slider that shows progress toward the next checkpoint, together with flag and runner
 * animations. Start picks the thumb sprite from the current character. LateUpdate copies the
 * arrival ratio every frame, except while flagAnim's clip is hideFlag and is playing. EndMarker
 * plays the hide clips and starts a coroutine that calls BeginMarker one second later. BeginMarker
 * plays the stick and shake clips again.
 */
using UnityEngine;
using System.Collections;

public class DistanceMarker : MonoBehaviour
{
	public UISlider distanceSlider;
	public Animation flagAnim;
	public Animation runnerAnim;
	public AnimationClip stickFlag, hideFlag, hideRunner, shakeRunner;

	void Start()
	{
		distanceSlider.thumb.GetComponent<UISprite>().spriteName = "run_" + UserAccount.GetUserCharData().GetCharTypeName();
	}

	void LateUpdate()
	{
		if (flagAnim.clip == hideFlag && flagAnim.isPlaying) return;

		distanceSlider.sliderValue = GameInfo.GetInstance().GetCheckPointArrivalRatio(GameInfo.GetInstance().GameDistance);
		// ForceUpdate applies the new value to the slider visuals in the same frame.
		distanceSlider.ForceUpdate();
	}

	private IEnumerator BeginMarker0() {
		yield return new WaitForSeconds(1f);
		BeginMarker();
	}

	public void BeginMarker()
	{
		flagAnim.PlayEx(this.stickFlag.name);
		runnerAnim.PlayEx(this.shakeRunner.name);
	}
	
	public void EndMarker()
	{
		flagAnim.PlayEx(this.hideFlag.name);
		runnerAnim.PlayEx(this.hideRunner.name);
        this.StartCoroutine(this.BeginMarker0());
	}
}
