using UnityEngine;

/// <summary>
/// Once enabled, flashes its tk2dSprite: full alpha, fading to nothing over timeToFlash; then it
/// disables itself.
/// </summary>
public class PunchEffectBackgroundFlashBehavior : MonoBehaviour
{
	public float timeToFlash = 0.5f;

	private tk2dSprite sprite;
	private float currentTime;

	void Awake()
	{
		sprite = GetComponent<tk2dSprite>();
		enabled = false;
	}

	void OnEnable()
	{
		currentTime = 0f;
		SetAlpha(1f);
	}

	void Update()
	{
		currentTime += Time.deltaTime;
		SetAlpha(timeToFlash > 0f ? 1f - Mathf.Clamp01(currentTime / timeToFlash) : 0f);
		if (currentTime >= timeToFlash)
		{
			enabled = false;
		}
	}

	private void SetAlpha(float l_alpha)
	{
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, l_alpha);
	}
}
