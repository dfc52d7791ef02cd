using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game's soft updates. Each frame, while not soft-paused, it calls the InitialSoftUpdate,
/// EarlySoftUpdate and SoftUpdate handlers in that order, then ContinuousFinalSoftUpdate; while
/// soft-paused, the SoftPause handlers, then ContinuousFinalSoftPause.
/// </summary>
public class SoftPauseScript : MonoBehaviour
{
	public delegate void EventHandler(GameObject dispatcher);

	private static SoftPauseScript mInstance;
	public static SoftPauseScript instance { get { return mInstance; } }

	public static bool softPaused;

	public event EventHandler ContinuousFinalSoftUpdate;
	public event EventHandler ContinuousFinalSoftPause;

	private Dictionary<Enums.UpdateType, List<EventHandler>> handlers = new Dictionary<Enums.UpdateType, List<EventHandler>>();

	void Awake()
	{
		mInstance = this;
		softPaused = false;
	}

	/// <summary>
	/// A pause (such as the one a won game ends on) lasts no longer than its screen.
	/// </summary>
	void OnLevelWasLoaded(int l_level)
	{
		softPaused = false;
	}

	private List<EventHandler> HandlersFor(Enums.UpdateType l_updateType)
	{
		List<EventHandler> list;
		if(!handlers.TryGetValue(l_updateType, out list))
		{
			list = new List<EventHandler>();
			handlers.Add(l_updateType, list);
		}
		return list;
	}

	/// <summary>
	/// Adding a handler that is already there does nothing.
	/// </summary>
	public void AddToHandler(Enums.UpdateType l_updateType, EventHandler l_handler)
	{
		List<EventHandler> list = HandlersFor(l_updateType);
		if(!list.Contains(l_handler))
		{
			list.Add(l_handler);
		}
	}

	public void RemoveFromHandler(Enums.UpdateType l_updateType, EventHandler l_handler)
	{
		HandlersFor(l_updateType).Remove(l_handler);
	}

	void Update()
	{
		if(!softPaused)
		{
			Dispatch(Enums.UpdateType.InitialSoftUpdate);
			Dispatch(Enums.UpdateType.EarlySoftUpdate);
			Dispatch(Enums.UpdateType.SoftUpdate);
			if(ContinuousFinalSoftUpdate != null)
			{
				ContinuousFinalSoftUpdate(gameObject);
			}
		}
		else
		{
			Dispatch(Enums.UpdateType.SoftPause);
			if(ContinuousFinalSoftPause != null)
			{
				ContinuousFinalSoftPause(gameObject);
			}
		}
	}

	/// <summary>
	/// Walks a copy, since handlers add and remove themselves; one removed meanwhile is skipped.
	/// </summary>
	private void Dispatch(Enums.UpdateType l_updateType)
	{
		List<EventHandler> list = HandlersFor(l_updateType);
		foreach(EventHandler handler in list.ToArray())
		{
			if(list.Contains(handler))
			{
				handler(gameObject);
			}
		}
	}
}
