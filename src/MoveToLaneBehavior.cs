using System;
using UnityEngine;

/// <summary>
/// Lane snapping: while enabled it moves its object to the nearest lane at speed, then disables
/// itself and raises OnReachedLane.
/// </summary>
public class MoveToLaneBehavior : MonoBehaviour
{
	public float speed = 5f;

	public event Action<GameObject> OnReachedLane;

	void Update()
	{
		LaneManager lanes = LaneManager.instance;
		Vector3 p = transform.position;
		float y = lanes.LaneY(lanes.NearestLane(p.y));
		float step = speed * Time.deltaTime;
		transform.position = new Vector3(p.x, Mathf.Abs(y - p.y) <= step ? y : p.y + (y > p.y ? step : -step), p.z);
		if (transform.position.y == y)
		{
			enabled = false;
			if (OnReachedLane != null)
			{
				OnReachedLane(gameObject);
			}
		}
	}

	public void ClearEventListener()
	{
		OnReachedLane = null;
	}
}
