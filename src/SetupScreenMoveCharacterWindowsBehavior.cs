using UnityEngine;

/// <summary>
/// The row of character windows on the setup screen, one per base champion, windowSpacing apart
/// in enum order.
/// </summary>
public class SetupScreenMoveCharacterWindowsBehavior : MonoBehaviour
{
	public float windowSpacing = 960f;

	/// <summary>
	/// Slides the row so that l_champion's window is in the middle.
	/// </summary>
	public void CenterOnWindow(Enums.BasePlayableChampions l_champion)
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(-windowSpacing * (int)l_champion, p.y, p.z);
	}
}
