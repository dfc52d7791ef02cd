using UnityEngine;

/// <summary>
/// The movement tutorial's thumb: while enabled it slides from where it stood to that plus
/// swipeOffset and back, each way taking timeToSwipe.
/// </summary>
public class TutorialLeftThumbBehavior : MonoBehaviour
{
	public Vector3 swipeOffset = new Vector3(0f, 100f, 0f);
	public float timeToSwipe = 1f;

	private Vector3 restPosition;
	private float currentTime;

	void OnEnable()
	{
		restPosition = transform.localPosition;
		currentTime = 0f;
	}

	void OnDisable()
	{
		transform.localPosition = restPosition;
	}

	void Update()
	{
		currentTime = (currentTime + Time.deltaTime) % (2f * timeToSwipe);
		float t = currentTime <= timeToSwipe ? currentTime : 2f * timeToSwipe - currentTime;
		transform.localPosition = restPosition + swipeOffset * (t / timeToSwipe);
	}
}
