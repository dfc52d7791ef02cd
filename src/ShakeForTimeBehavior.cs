using UnityEngine;

/// <summary>
/// Once enabled, shakes its object sideways by shakeAmount, flipping each frame, for timeToShake;
/// then puts it back and disables itself.
/// </summary>
public class ShakeForTimeBehavior : MonoBehaviour
{
	public float timeToShake = 0.5f;
	public float shakeAmount = 5f;

	private Vector3 restPosition;
	private float timeLeft;
	private float sign = 1f;
	private bool shaking;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		restPosition = transform.localPosition;
		timeLeft = timeToShake;
		shaking = true;
	}

	void OnDisable()
	{
		if (shaking)
		{
			transform.localPosition = restPosition;
		}
		shaking = false;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f)
		{
			enabled = false;
			return;
		}
		sign = -sign;
		transform.localPosition = restPosition + new Vector3(shakeAmount * sign, 0f, 0f);
	}
}
