using UnityEngine;

/// <summary>
/// Marks the lane the tutorial asks the player to reach; EndSelf puts it back in its pool.
/// </summary>
public class TutorialMarkerBehavior : MonoBehaviour
{
	public void EndSelf()
	{
		enabled = false;
		PrefabManager.instance.ObjectPool(name.Replace("(Clone)", string.Empty)).Unspawn(gameObject);
	}
}
