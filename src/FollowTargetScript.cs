using UnityEngine;

/// <summary>
/// While enabled, keeps its object where it stood from target when target was set.
/// </summary>
public class FollowTargetScript : MonoBehaviour
{
	private Transform mTarget;
	private Vector3 offset;

	public Transform target
	{
		get { return mTarget; }
		set
		{
			mTarget = value;
			if (value != null)
			{
				offset = transform.position - value.position;
			}
		}
	}

	void Update()
	{
		if (mTarget != null)
		{
			transform.position = mTarget.position + offset;
		}
	}
}
