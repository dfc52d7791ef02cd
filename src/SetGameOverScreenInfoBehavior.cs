using UnityEngine;

/// <summary>
/// Holds what the game over screen shows; oldScore is the high score from before the game ended.
/// </summary>
public class SetGameOverScreenInfoBehavior : MonoBehaviour
{
	private static SetGameOverScreenInfoBehavior mInstance;
	public static SetGameOverScreenInfoBehavior instance { get { return mInstance; } }

	public int oldScore;

	void Awake()
	{
		mInstance = this;
	}
}
