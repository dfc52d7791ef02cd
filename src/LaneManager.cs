using UnityEngine;

/// <summary>
/// The track's lanes, bottom to top; lanes[lowestLane] to lanes[highestLane] are the ones the
/// player runs on.
/// </summary>
public class LaneManager : MonoBehaviour
{
	private static LaneManager mInstance;
	public static LaneManager instance { get { return mInstance; } }

	public GameObject[] lanes;
	public int lowestLane = 1;
	public int highestLane = 5;

	void Awake()
	{
		mInstance = this;
	}

	public float LaneY(int l_lane)
	{
		return lanes[l_lane].transform.position.y;
	}

	/// <summary>
	/// The player lane whose y is nearest l_y.
	/// </summary>
	public int NearestLane(float l_y)
	{
		int nearest = lowestLane;
		for (int i = lowestLane + 1; i <= highestLane; i++)
		{
			if (Mathf.Abs(LaneY(i) - l_y) < Mathf.Abs(LaneY(nearest) - l_y))
			{
				nearest = i;
			}
		}
		return nearest;
	}
}
