using UnityEngine;

/// <summary>
/// Once enabled by a whimsy shot, its object stays transformed for timeToStayTransformed, then
/// this disables itself.
/// </summary>
public class WhimsyTransformBehavior : MonoBehaviour
{
	public float timeToStayTransformed = 3f;

	private float timeLeft;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		timeLeft = timeToStayTransformed;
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
