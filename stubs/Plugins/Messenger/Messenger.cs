// Stand-in for the Advanced C# Messenger (Unify wiki): named events with one argument, sent to their listeners.
using System;
using System.Collections.Generic;

public static class Messenger<T>
{
	private static Dictionary<string, Action<T>> eventTable = new Dictionary<string, Action<T>>();

	public static void AddListener(string eventType, Action<T> handler)
	{
		Action<T> listeners;
		eventTable.TryGetValue(eventType, out listeners);
		eventTable[eventType] = listeners + handler;
	}

	public static void RemoveListener(string eventType, Action<T> handler)
	{
		Action<T> listeners;
		if (!eventTable.TryGetValue(eventType, out listeners))
			return;
		listeners -= handler;
		if (listeners == null)
			eventTable.Remove(eventType);
		else
			eventTable[eventType] = listeners;
	}

	public static void Broadcast(string eventType, T arg1)
	{
		Action<T> listeners;
		if (eventTable.TryGetValue(eventType, out listeners))
			listeners(arg1);
	}
}
