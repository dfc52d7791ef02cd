using UnityEngine;

public class ShowPopupsBehavior : MonoBehaviour
{
	/// <summary>
	/// Sets the object and every object below it active or inactive.
	/// </summary>
	public void mySetActiveRecursively(GameObject obj, bool active)
	{
		obj.SetActive(active);
		Transform t = obj.transform;
		for(int i = 0; i < t.childCount; i++)
		{
			mySetActiveRecursively(t.GetChild(i).gameObject, active);
		}
	}
}
