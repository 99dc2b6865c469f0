/*
 * Keeps one process-wide handler list per notification name. Handlers run in the order they were
 * added, a handler added twice runs twice, and RemoveObserver drops one occurrence. Posting to a
 * name with no list does nothing.
 */
using System;
using System.Collections.Generic;

public static class NotificationExtensions
{
	static Dictionary<string, List<Action<object, object>>> Observers = new Dictionary<string, List<Action<object, object>>>();

	public static void AddObserver(this object obj, Action<object, object> handler, string notificationName)
	{
		if (!Observers.ContainsKey(notificationName))
			Observers[notificationName] = new List<Action<object, object>>();
		Observers[notificationName].Add(handler);
	}

	public static void RemoveObserver(this object obj, Action<object, object> handler, string notificationName)
	{
		if (Observers.ContainsKey(notificationName))
			Observers[notificationName].Remove(handler);
	}

	public static void PostNotification(this object obj, string notificationName, object args)
	{
		if (!Observers.ContainsKey(notificationName))
			return;
		// Looping over a copy lets a handler add or remove observers during a post without
		// breaking the loop.
		foreach (Action<object, object> handler in Observers[notificationName].ToArray())
			handler(obj, args);
	}
}
