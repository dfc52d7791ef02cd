using UnityEngine;

/// <summary>
/// Once enabled, stops what moves its object for timeToStunFor: an obstacle's RunAlongTrackBehavior,
/// or the player's PlayerMovementBehavior, whose stun is queued as a PlayerStunnedEvent. Then it lets
/// it move again and disables itself.
/// </summary>
public class StunnedBehavior : MonoBehaviour
{
	public float timeToStunFor = 2f;

	private float timeLeft;
	private Behaviour run;
	private bool wasRunning;

	void Awake()
	{
		run = GetComponent<RunAlongTrackBehavior>();
		if (run == null)
		{
			run = GetComponent<PlayerMovementBehavior>();
		}
		enabled = false;
	}

	void OnEnable()
	{
		timeLeft = timeToStunFor;
		wasRunning = run.enabled;
		if (wasRunning)
		{
			run.enabled = false;
		}
		if (run is PlayerMovementBehavior)
		{
			EventManager.instance.QueueEvent(new PlayerStunnedEvent());
		}
	}

	void OnDisable()
	{
		if (wasRunning)
		{
			run.enabled = true;
		}
		wasRunning = false;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			enabled = false;
		}
	}
}
