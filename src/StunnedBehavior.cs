using UnityEngine;

/// <summary>
/// Once enabled, stops its obstacle (its RunAlongTrackBehavior) for timeToStunFor, then lets it
/// run again and disables itself.
/// </summary>
public class StunnedBehavior : MonoBehaviour
{
	public float timeToStunFor = 2f;

	private float timeLeft;
	private RunAlongTrackBehavior run;
	private bool wasRunning;

	void Awake()
	{
		run = GetComponent<RunAlongTrackBehavior>();
		enabled = false;
	}

	void OnEnable()
	{
		timeLeft = timeToStunFor;
		wasRunning = run.enabled;
		if (wasRunning)
			run.enabled = false;
	}

	void OnDisable()
	{
		if (wasRunning)
			run.enabled = true;
		wasRunning = false;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
			enabled = false;
	}
}
