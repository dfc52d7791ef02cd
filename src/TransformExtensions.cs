using UnityEngine;

public static class TransformExtensions
{
	/// <summary>
	/// The first descendant named l_name, searched depth first; null when there is none.
	/// </summary>
	public static Transform FindChildRecursive(this Transform l_transform, string l_name)
	{
		foreach(Transform child in l_transform)
		{
			if(child.name == l_name)
			{
				return child;
			}
			Transform found = child.FindChildRecursive(l_name);
			if(found != null)
			{
				return found;
			}
		}
		return null;
	}
}
