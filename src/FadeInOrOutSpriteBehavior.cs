using System;
using UnityEngine;

/// <summary>
/// Once enabled, fades its sprite (UIWidget or tk2dSprite) from startAlpha to endAlpha over
/// timeToReachEndAlpha (from endAlpha to startAlpha when playInReverse), then disables itself and
/// raises OnFinished.
/// </summary>
public class FadeInOrOutSpriteBehavior : MonoBehaviour
{
	public float startAlpha;
	public float endAlpha = 1f;
	public float timeToReachEndAlpha = 1f;
	public bool playInReverse;

	public event Action<GameObject> OnFinished;

	private UIWidget widget;
	private tk2dSprite sprite;
	private float currentTime;

	void Awake()
	{
		widget = GetComponent<UIWidget>();
		sprite = GetComponent<tk2dSprite>();
		enabled = false;
	}

	void OnEnable()
	{
		currentTime = 0f;
		SetAlpha(0f);
	}

	void Update()
	{
		currentTime += Time.deltaTime;
		float t = timeToReachEndAlpha > 0f ? Mathf.Clamp01(currentTime / timeToReachEndAlpha) : 1f;
		SetAlpha(t);
		if (t >= 1f)
		{
			// Disabled before OnFinished, so a listener may start the next fade.
			enabled = false;
			if (OnFinished != null)
			{
				OnFinished(gameObject);
			}
		}
	}

	public void ClearListener()
	{
		OnFinished = null;
	}

	private void SetAlpha(float l_t)
	{
		float a = playInReverse ? Mathf.Lerp(endAlpha, startAlpha, l_t) : Mathf.Lerp(startAlpha, endAlpha, l_t);
		if (widget != null)
		{
			widget.alpha = a;
		}
		if (sprite != null)
		{
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
		}
	}
}
