// Stand-in for 2D Toolkit (sprite library): a sprite's colour, and an animator whose clips have no frames, so a clip completes on the animator's next Update.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public tk2dSpriteAnimationClip CurrentClip { get; private set; }
	bool mPlaying;

	public void Play(string name) { PlayFrom(name, 0f); }

	public void PlayFrom(string name, float clipStartTime)
	{
		CurrentClip = new tk2dSpriteAnimationClip { name = name };
		mPlaying = true;
	}

	void Update()
	{
		if (!mPlaying) return;
		mPlaying = false;
		if (AnimationCompleted != null) AnimationCompleted(this, CurrentClip);
	}
}
