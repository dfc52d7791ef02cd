using UnityEngine;

/// <summary>
/// Moves the player from lane to lane along LaneManager's lanes, at most once a frame, and only
/// while enabled.
/// </summary>
public class PlayerMovementBehavior : MonoBehaviour
{
	private float lastMoveTime = -1f;

	public bool movedThisFrame { get { return lastMoveTime == Time.time; } }

	public void MoveUp(float l_lanes)
	{
		Move(Mathf.RoundToInt(l_lanes));
	}

	public void MoveDown(float l_lanes)
	{
		Move(-Mathf.RoundToInt(l_lanes));
	}

	/// <summary>
	/// From the lane nearest the player, l_lanes up (or down when negative), kept within the player
	/// lanes; staying put does not count as a move.
	/// </summary>
	private void Move(int l_lanes)
	{
		LaneManager lanes = LaneManager.instance;
		if (!enabled || movedThisFrame)
		{
			return;
		}
		Vector3 p = transform.position;
		int lane = Mathf.Max(lanes.lowestLane, Mathf.Min(lanes.highestLane, lanes.NearestLane(p.y) + l_lanes));
		if (lanes.LaneY(lane) != p.y)
		{
			transform.position = new Vector3(p.x, lanes.LaneY(lane), p.z);
			lastMoveTime = Time.time;
		}
	}
}
