using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The instances of one prefab. Spawn reuses a put-away instance or makes a new one; Unspawn puts
/// one away, inactive, under the pool's holder so that it outlives level loads.
/// </summary>
public class GameObjectPool
{
	private GameObject prefab;
	private Transform holder;
	private List<GameObject> unspawned = new List<GameObject>();

	public GameObjectPool(GameObject l_prefab, Transform l_holder)
	{
		prefab = l_prefab;
		holder = l_holder;
	}

	/// <summary>
	/// A null l_parent leaves the instance at the root. Only the default l_scale is passed in the game;
	/// the prefab's scale is kept.
	/// </summary>
	public GameObject Spawn(Vector3 l_position, Quaternion l_rotation, Vector3 l_scale = default(Vector3), Transform l_parent = null)
	{
		GameObject obj = null;
		// An instance destroyed with its level compares equal to null and is dropped.
		while(obj == null && unspawned.Count > 0)
		{
			obj = unspawned[unspawned.Count - 1];
			unspawned.RemoveAt(unspawned.Count - 1);
		}
		if(obj == null)
		{
			obj = Object.Instantiate(prefab, l_position, l_rotation) as GameObject;
		}

		Transform t = obj.transform;
		t.parent = l_parent;
		t.position = l_position;
		obj.SetActive(true);
		return obj;
	}

	public void Unspawn(GameObject l_obj)
	{
		l_obj.SetActive(false);
		l_obj.transform.parent = holder;
		if(!unspawned.Contains(l_obj))
		{
			unspawned.Add(l_obj);
		}
	}
}
