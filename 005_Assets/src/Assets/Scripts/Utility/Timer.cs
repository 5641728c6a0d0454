using System;

/// <summary>
/// One-shot countdown driven by its owner: Start(seconds), then Update(dt) each frame; the callback fires once when
/// the time runs out. Stop() cancels it.
/// </summary>
public class Timer
{
	private readonly Action callback;
	private float remain;
	private bool running;

	public Timer(Action callback)
	{
		this.callback = callback;
	}

	public void Start(float seconds)
	{
		remain = seconds;
		running = true;
	}

	public void Stop()
	{
		running = false;
	}

	public void Update(float dt)
	{
		if (!running)
			return;
		remain -= dt;
		if (remain <= 0f)
		{
			running = false;
			callback();
		}
	}
}
