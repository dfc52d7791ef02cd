using UnityEngine;

/// <summary>
/// A powerup was bumped.
/// </summary>
public class PowerupBumpedEvent : IEvent
{
	public GameObject powerup;

	public PowerupBumpedEvent(GameObject l_powerup)
	{
		powerup = l_powerup;
	}
}
