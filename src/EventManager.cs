using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Queued events are delivered in the next Update to the handlers added under the event's class
/// name. Every handler gets the event; the bool it returns is not used.
/// </summary>
public class EventManager : MonoBehaviour
{
	public delegate bool EventDelegate(IEvent evt);

	private class Entry
	{
		public IEventListener listener;
		public EventDelegate handler;
	}

	private static EventManager mInstance;
	public static EventManager instance { get { return mInstance; } }

	private Dictionary<string, List<Entry>> listeners = new Dictionary<string, List<Entry>>();
	private List<IEvent> queue = new List<IEvent>();

	void Awake()
	{
		mInstance = this;
	}

	private int IndexOf(List<Entry> l_entries, IEventListener l_listener, EventDelegate l_handler)
	{
		for(int i = 0; i < l_entries.Count; i++)
		{
			if(l_entries[i].listener == l_listener && l_entries[i].handler == l_handler)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Adding the same listener and handler twice under one name does nothing.
	/// </summary>
	public void AddListener(IEventListener l_listener, string l_eventName, EventDelegate l_handler)
	{
		List<Entry> entries;
		if(!listeners.TryGetValue(l_eventName, out entries))
		{
			entries = new List<Entry>();
			listeners.Add(l_eventName, entries);
		}
		if(IndexOf(entries, l_listener, l_handler) < 0)
		{
			entries.Add(new Entry { listener = l_listener, handler = l_handler });
		}
	}

	public void DetachListener(IEventListener l_listener, string l_eventName, EventDelegate l_handler)
	{
		List<Entry> entries;
		if(listeners.TryGetValue(l_eventName, out entries))
		{
			int index = IndexOf(entries, l_listener, l_handler);
			if(index >= 0)
			{
				entries.RemoveAt(index);
			}
		}
	}

	public void QueueEvent(IEvent l_event)
	{
		queue.Add(l_event);
	}

	/// <summary>
	/// Events queued while these are handled wait for the next Update.
	/// </summary>
	void Update()
	{
		if(queue.Count == 0)
		{
			return;
		}
		List<IEvent> events = queue;
		queue = new List<IEvent>();
		foreach(IEvent evt in events)
		{
			List<Entry> entries;
			if(!listeners.TryGetValue(evt.GetType().Name, out entries))
			{
				continue;
			}
			foreach(Entry entry in entries.ToArray())
			{
				if(entries.Contains(entry))
				{
					entry.handler(evt);
				}
			}
		}
	}
}
