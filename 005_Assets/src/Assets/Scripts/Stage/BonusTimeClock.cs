using UnityEngine;

// The Bonus Time clock: BeginTimer shows the seconds left on its label, counting down, and hides the clock at 0.
public class BonusTimeClock : MonoBehaviour
{
	public UILabel timeLabel;

	private float remain;

	public void BeginTimer(float seconds)
	{
		remain = seconds;
		Refresh();
	}

	void Update()
	{
		if (remain <= 0f)
			return;

		remain -= Time.deltaTime;
		Refresh();
		if (remain <= 0f)
		{
			gameObject.SetActive(false);
		}
	}

	private void Refresh()
	{
		if (timeLabel != null)
		{
			timeLabel.text = Mathf.CeilToInt(Mathf.Max(remain, 0f)).ToString();
		}
	}
}
