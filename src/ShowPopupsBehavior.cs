using UnityEngine;

public class ShowPopupsBehavior : MonoBehaviour
{
	/// <summary>
	/// Activating sets the object and every object below it active, so that each wakes; deactivating
	/// switches off the object alone, which hides all below it and keeps their states for the next show.
	/// </summary>
	public void mySetActiveRecursively(GameObject obj, bool active)
	{
		obj.SetActive(active);
		if(!active)
		{
			return;
		}
		Transform t = obj.transform;
		for(int i = 0; i < t.childCount; i++)
		{
			mySetActiveRecursively(t.GetChild(i).gameObject, active);
		}
	}
}
