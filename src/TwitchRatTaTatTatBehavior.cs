using UnityEngine;

/// <summary>
/// Twitch's venom: how many deadly venom stacks a target may carry.
/// </summary>
public class TwitchRatTaTatTatBehavior : MonoBehaviour
{
	public int maxDeadlyVenomHits = 6;

	/// <summary>
	/// l_num stacks, at most maxDeadlyVenomHits.
	/// </summary>
	public int NumDeadlyVenomHits(int l_num)
	{
		return Mathf.Min(l_num, maxDeadlyVenomHits);
	}
}
