using UnityEngine;

/// <summary>
/// A number shown on the UILabel of its GameObject: Set(n) shows it at once, Begin(from, to) counts up to it over
/// a second of real time (the result screen counts while the game is paused), Stop() jumps to the end.
/// </summary>
public class NumberCounter : MonoBehaviour
{
	private const float DURATION = 1f;
	private int from;
	private int to;
	private float startTime;
	private bool running;

	public void Set(int value)
	{
		running = false;
		Show(value);
	}

	public void Begin(int from, int to)
	{
		this.from = from;
		this.to = to;
		startTime = Time.realtimeSinceStartup;
		running = true;
		Show(from);
	}

	public void Stop()
	{
		if (running)
			Set(to);
	}

	public bool IsRunning()
	{
		return running;
	}

	void Update()
	{
		if (!running)
			return;
		float t = (Time.realtimeSinceStartup - startTime) / DURATION;
		if (t >= 1f)
			Set(to);
		else
			Show(from + (int)((to - from) * t));
	}

	private void Show(int value)
	{
		GetComponent<UILabel>().currency = value;
	}
}
