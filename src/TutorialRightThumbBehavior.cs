using UnityEngine;

/// <summary>
/// The grab tutorial's thumb: once enabled it taps the grab button, down by pressDepth and back up
/// every timeBetweenPresses, for timeToPress; then it disables itself.
/// </summary>
public class TutorialRightThumbBehavior : MonoBehaviour
{
	public float pressDepth = 20f;
	public float timeBetweenPresses = 0.5f;
	public float timeToPress = 3f;

	private Vector3 restPosition;
	private float currentTime;
	private bool pressing;

	void Awake()
	{
		enabled = false;
	}

	void OnEnable()
	{
		restPosition = transform.localPosition;
		currentTime = 0f;
		pressing = true;
	}

	void OnDisable()
	{
		if (pressing)
		{
			transform.localPosition = restPosition;
		}
		pressing = false;
	}

	void Update()
	{
		currentTime += Time.deltaTime;
		if (currentTime >= timeToPress)
		{
			enabled = false;
			return;
		}
		bool down = (int)(currentTime / timeBetweenPresses) % 2 == 1;
		transform.localPosition = restPosition - new Vector3(0f, down ? pressDepth : 0f, 0f);
	}
}
