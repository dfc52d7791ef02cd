using UnityEngine;

/// <summary>
/// Keeps the "shadow" child under its object: at the object's y plus offsetY when followParent,
/// at the player's shadow when followBlitz, else at baseY.
/// </summary>
public class ShadowBehavior : MonoBehaviour
{
	public bool followParent = true;
	public bool followBlitz;
	public float baseY;
	public float offsetY;

	private Transform shadow;

	void Awake()
	{
		shadow = transform.Find("shadow");
	}

	void Update()
	{
		if (shadow == null)
		{
			return;
		}
		float y = followBlitz ? PlayerAnimationController.instance.ShadowY(false) : followParent ? transform.position.y + offsetY : baseY;
		shadow.position = new Vector3(transform.position.x, y, shadow.position.z);
	}
}
