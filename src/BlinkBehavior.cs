using UnityEngine;

/// <summary>
/// Once enabled, blinks its widget (turns it off and on every blinkInterval) for timeToBlink, then
/// leaves it on and disables itself.
/// </summary>
public class BlinkBehavior : MonoBehaviour
{
	public float blinkInterval = 0.1f;
	public float timeToBlink = 1f;

	private UIWidget widget;
	private float currentTime;

	void Awake()
	{
		widget = GetComponent<UIWidget>();
		enabled = false;
	}

	void OnEnable()
	{
		currentTime = 0f;
	}

	void OnDisable()
	{
		widget.enabled = true;
	}

	void Update()
	{
		currentTime += Time.deltaTime;
		if (currentTime >= timeToBlink)
		{
			enabled = false;
		}
		else
		{
			widget.enabled = (int)(currentTime / blinkInterval) % 2 == 0;
		}
	}
}
