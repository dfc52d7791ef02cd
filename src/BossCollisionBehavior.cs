using UnityEngine;

/// <summary>
/// A boss's hit box as the player's grab sees it: grabbed (PrepSqueeze), squeezed, pulled, tossed
/// back, and its box turned on again. Each boss says how.
/// </summary>
public abstract class BossCollisionBehavior : MonoBehaviour
{
	public abstract void PrepSqueeze(Transform grab);

	public abstract void SqueezeSelf();

	public abstract void PullSelf(bool fromPowerup = false);

	protected abstract void TossSelf();

	public abstract void ReenableBox();
}
