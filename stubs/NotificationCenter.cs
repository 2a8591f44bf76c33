// Working replacement for the common community NotificationCenter script: observers register for a
// name, and posting sends that name as a message, with a Notification, to each of them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Notification
{
	public Component sender;
	public string name;
	public object data;
	public Notification(Component sender, string name, object data) { this.sender = sender; this.name = name; this.data = data; }
}

public class NotificationCenter
{
	static readonly NotificationCenter center = new NotificationCenter();
	readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() => center;

	public void AddObserver(Component observer, string name)
	{
		if (!observers.TryGetValue(name, out List<Component> list)) observers[name] = list = new List<Component>();
		if (!list.Contains(observer)) list.Add(observer);
	}

	public void PostNotification(Component sender, string name) => PostNotification(sender, name, null);

	/// <summary>Observers that were destroyed are dropped; a receiver with no parameter is called without the notification.</summary>
	public void PostNotification(Component sender, string name, object data)
	{
		if (!observers.TryGetValue(name, out List<Component> list)) return;
		list.RemoveAll(o => !o);
		var notification = new Notification(sender, name, data);
		foreach (Component observer in list.ToArray())
			observer.SendMessage(name, notification, SendMessageOptions.DontRequireReceiver);
	}
}
