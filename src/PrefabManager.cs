using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds a pool per prefab, one a frame at start, and hands them out by prefab name. The prefabs
/// are blank, inactive templates under this object, with the components the scripts look up.
/// </summary>
public class PrefabManager : MonoBehaviour
{
	private static PrefabManager mInstance;

	public static PrefabManager instance
	{
		get
		{
			return mInstance;
		}
	}

	private static readonly string[] prefabNames = { "tutorialMarker", "whimsyShot", "whimsyShotHit", "whimsyShotTransformationEffect" };

	private Dictionary<string, GameObjectPool> pools = new Dictionary<string, GameObjectPool>();

	void Awake()
	{
		mInstance = this;
	}

	void Update()
	{
		for(int i = 0; i < prefabNames.Length; i++)
		{
			if(!pools.ContainsKey(prefabNames[i]))
			{
				BuildPool(prefabNames[i]);
				return;
			}
		}
		enabled = false;
	}

	/// <summary>
	/// The share of the pools built, from 0 to 1.
	/// </summary>
	public float PercentageLoaded()
	{
		return (float)pools.Count / prefabNames.Length;
	}

	/// <summary>
	/// The pool of the prefab of that name, built now if it is not yet; null for an unknown name.
	/// </summary>
	public GameObjectPool ObjectPool(string l_prefabName)
	{
		GameObjectPool pool;
		if(!pools.TryGetValue(l_prefabName, out pool) && Array.IndexOf(prefabNames, l_prefabName) >= 0)
		{
			pool = BuildPool(l_prefabName);
		}
		return pool;
	}

	GameObjectPool BuildPool(string l_prefabName)
	{
		GameObject prefab = new GameObject(l_prefabName);
		// Inactive before its components are added, so that none of them wakes in the template.
		prefab.SetActive(false);
		prefab.transform.parent = transform;

		switch(l_prefabName)
		{
		case "tutorialMarker":
			prefab.AddComponent<TutorialMarkerBehavior>();
			break;
		case "whimsyShot":
			prefab.AddComponent<WhimsyShotCollisionBehavior>();
			break;
		default:
			// The whimsy shot's hit effects; WhimsyShotCollisionBehavior enables both on spawning.
			prefab.AddComponent<tk2dSpriteAnimator>();
			prefab.AddComponent<FollowTargetScript>().enabled = false;
			prefab.AddComponent<UnspawnAfterAnimationCompleteBehavior>().enabled = false;
			break;
		}

		GameObjectPool pool = new GameObjectPool(prefab, transform);
		pools[l_prefabName] = pool;
		return pool;
	}
}
