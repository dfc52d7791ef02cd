// Stand-in for SoundManager (audio plug-in): no audio device; it records each sound it is asked to play, skipping a muted kind.
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance { get; private set; }
	public bool mutedMusic, mutedSFX;
	/// <summary>Each unmuted PlaySFX / PlayMusic call, in order: clip name and volume.</summary>
	public List<KeyValuePair<string, float>> played = new List<KeyValuePair<string, float>>();

	void Awake() { Instance = this; }

	public void PlaySFX(string clipName, float volume) { if (!mutedSFX) played.Add(new KeyValuePair<string, float>(clipName, volume)); }

	public void PlayMusic(string clipName, float volume) { if (!mutedMusic) played.Add(new KeyValuePair<string, float>(clipName, volume)); }
}
