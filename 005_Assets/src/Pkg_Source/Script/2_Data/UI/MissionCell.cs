/*
 * Fills one row of the mission list from a MissionCellData: icon, title, progress bar, reward and
 * claim button. When the row is flagged new, progress starts at zero and a coroutine animates it
 * up to the real count. Only then are the completion effect and button shown. Otherwise the
 * completion state is set at once from count against threshold.
 */
using System.Collections;
using common.util;
using UnityEngine;

public class MissionCell : UIGridCell
{
    public UISprite image;
    public UISysFontLabel mission;
    public UISlider progress;
    public UILabel progressText;
    public UISprite rewardType;
    public UILabel reward;
    public MethodCall receiveButton;
    public iTweenScale missionComplete;
    public GameObjectSwitch buttonSwitch;
    public GameObject newTag;
	public UILabel debugText;
	
    MissionCellData data;
    float animProgress;

    public override void SetCell(object val, string color)
    {
        data = val as MissionCellData;
        Mission m = data.mission;

        image.spriteName = m.info.GetMissionSpriteName();
        mission.text = m.info.Title;
        SetProgress(m.GetCount(), m.GetThreshold());
        rewardType.spriteName = "item_" + ITEM_ID_Method.Code(m.GetRewardType());
        reward.currency = m.GetRewardValue();
        receiveButton.methodParam = m;

        newTag.SetActive(data.newTag);
        if (data.newTag)
        {
            // Reset so BeginAnim climbs from zero; the claim button stays off until the animation
            // ends.
            animProgress = 0;
            MissionComplete(false);
            buttonSwitch.Set(false);
            StartCoroutine(BeginAnim());
        }
        else
        {
            MissionComplete(m.GetCount() >= m.GetThreshold());
        }
		
		// The mission id label is shown only in editor builds.
		if(Build.isEditor)
		{
			debugText.enabled = true;
			debugText.text = m.info.id + "";		
		}
		else
			debugText.enabled = false;
    }

    void MissionComplete(bool completed)
    {
        buttonSwitch.Set(completed);
        missionComplete.gameObject.SetActive(completed);

        if (completed)
        {
            missionComplete.Begin();
        }
    }

    void SetProgress(float count, float threshold)
    {
        // The bar ratio can pass 1 when count exceeds threshold, but the text caps the shown
        // count, e.g. count 7, threshold 5 shows 5/5 inside inline color tags.
        progress.sliderValue = count / threshold;
        progressText.text = "[53F028]" + (int)System.Math.Min(count, threshold) + "[FFFFFF]/" + (int)threshold;
    }

    IEnumerator BeginAnim()
    {
        float threshold = data.mission.GetThreshold();

        while (animProgress < System.Math.Min(data.mission.GetCount(), threshold))
        {
            // The step scales with threshold, so a full bar fills in about one second whatever its
            // size, e.g. threshold 10 adds 10 per second.
            animProgress += Time.deltaTime * threshold;
            SetProgress(animProgress, threshold);
            yield return null;
        }

        // Snaps to the exact count, since the last step usually overshoots it.
        SetProgress(data.mission.GetCount(), threshold);
        MissionComplete(data.mission.GetCount() >= threshold);
    }
}
