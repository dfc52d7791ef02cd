using UnityEngine;

/// <summary>
/// Once enabled, brings the notification card from offScreenPosition to onScreenPosition, holds
/// it, takes it back out, then disables itself and lets NotificationsManager show the next one.
/// </summary>
public class NotificationCardTweenBehavior : MonoBehaviour
{
	public Vector3 offScreenPosition = new Vector3(0f, 200f, 0f);
	public Vector3 onScreenPosition;
	public float timeToEnter = 0.5f;
	public float timeToStay = 2f;
	public float timeToExit = 0.5f;

	private float currentTime;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		currentTime = 0f;
		transform.localPosition = offScreenPosition;
	}

	/// <summary>
	/// A level load empties NotificationsManager's queue: the card showing is put away, and the
	/// manager sleeps until the next notification wakes it afresh.
	/// </summary>
	void OnLevelWasLoaded(int l_level)
	{
		if (enabled)
		{
			enabled = false;
			transform.localPosition = offScreenPosition;
			NotificationsManager.instance.enabled = false;
		}
	}

	void Update()
	{
		currentTime += Time.deltaTime;
		float shown = Part(currentTime, timeToEnter) - Part(currentTime - timeToEnter - timeToStay, timeToExit);
		transform.localPosition = Vector3.Lerp(offScreenPosition, onScreenPosition, shown);
		if (currentTime >= timeToEnter + timeToStay + timeToExit)
		{
			enabled = false;
			NotificationsManager.instance.DequeueNotificationQueue();
		}
	}

	/// <summary>
	/// How far through a stage of l_duration l_time is, from 0 to 1.
	/// </summary>
	private float Part(float l_time, float l_duration)
	{
		return l_time <= 0f ? 0f : l_duration > 0f ? Mathf.Clamp01(l_time / l_duration) : 1f;
	}
}
