using UnityEngine;

/// <summary>
/// A powerup was lost before it was caught.
/// </summary>
public class PowerupLostEvent : IEvent
{
	public GameObject powerup;

	public PowerupLostEvent(GameObject l_powerup)
	{
		powerup = l_powerup;
	}
}
