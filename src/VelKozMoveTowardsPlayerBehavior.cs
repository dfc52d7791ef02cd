using UnityEngine;

/// <summary>
/// While enabled, moves VelKoz up or down toward the player's height at speed.
/// </summary>
public class VelKozMoveTowardsPlayerBehavior : MonoBehaviour
{
	public float speed = 1f;

	void Update()
	{
		Vector3 p = transform.position;
		float y = ChampionManager.instance.playerTransform.position.y;
		float step = speed * Time.deltaTime;
		transform.position = new Vector3(p.x, Mathf.Abs(y - p.y) <= step ? y : p.y + (y > p.y ? step : -step), p.z);
	}
}
