using UnityEngine;

/// <summary>
/// While enabled, sets its object's z from its y (zOffset + y * zPerY), so lower objects draw in
/// front.
/// </summary>
public class AdjustZPositionBasedOnYPosition : MonoBehaviour
{
	public float zOffset;
	public float zPerY = 1f;

	void Update()
	{
		Vector3 p = transform.position;
		transform.position = new Vector3(p.x, p.y, zOffset + p.y * zPerY);
	}
}
