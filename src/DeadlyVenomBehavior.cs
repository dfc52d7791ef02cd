using UnityEngine;

/// <summary>
/// The deadly venom stacks the player carries.
/// </summary>
public class DeadlyVenomBehavior : MonoBehaviour
{
	public int num;
}
