using System;
using System.Collections.Generic;

/// <summary>
/// Steps run one at a time: each step gets the queue and calls Next() when it is done.
/// </summary>
public class ActionQueue
{
	private readonly Queue<Action<ActionQueue>> queue = new Queue<Action<ActionQueue>>();

	public void Enqueue(Action<ActionQueue> action)
	{
		queue.Enqueue(action);
	}

	public void Next()
	{
		if (queue.Count > 0)
			queue.Dequeue()(this);
	}
}
