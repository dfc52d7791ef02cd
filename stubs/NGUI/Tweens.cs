// Stand-in for NGUI (UI library): tweens that run over frames from `from` to `to` and call onFinished when they end.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Common part of the tweens. While enabled, each Update moves the factor toward 1 (forward) or 0 (reverse)
/// by Time.deltaTime / duration and applies it (linearly: no curve has keys); at the end it disables
/// itself and runs each onFinished delegate. An enabled tween plays on its own, as in the library.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public AnimationCurve animationCurve;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor, mDirection = 1f;

	public void PlayForward() { mDirection = 1f; enabled = true; }
	public void PlayReverse() { mDirection = -1f; enabled = true; }

	/// <summary>Back to the start of the current direction (from when forward, to when reverse).</summary>
	public void ResetToBeginning() { mFactor = mDirection < 0f ? 1f : 0f; Apply(mFactor); }

	void Update()
	{
		float end = mDirection < 0f ? 0f : 1f;
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + mDirection * Time.deltaTime / duration) : end;
		Apply(mFactor);
		if (mFactor != end) return;
		enabled = false;
		foreach (EventDelegate d in onFinished.ToArray()) d.Execute();
	}

	protected abstract void Apply(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float t) { transform.localPosition = from + (to - from) * t; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Apply(float t) { transform.localScale = from + (to - from) * t; }
}

/// <summary>Fades the object's widget (UIWidget, UISprite, UILabel), else its UIPanel.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Apply(float t)
	{
		float a = from + (to - from) * t;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = a;
		else { UIPanel p = GetComponent<UIPanel>(); if (p != null) p.alpha = a; }
	}
}
