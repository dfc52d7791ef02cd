/*
 * Keeps this hit box at the player's feet or head height on every initial soft update. goToHead
 * picks which. The target is the player's world y plus a fixed offset, converted to pixels through
 * PixelPerfect and written into the local y, while local x and z are left unchanged. The player
 * transform is read from ChampionManager each time the component is enabled.
 */
using System;
using UnityEngine;

public class AdjustMovementHitBoxPositionBehavior : MonoBehaviour
{
	private float headPosition
	{
		get
		{
			return this.playerTransform.position.y + this.headOffset;
		}
	}

	private float feetPosition
	{
		get
		{
			return this.playerTransform.position.y + this.feetOffset;
		}
	}

	private float myModifiedPosition
	{
		get
		{
			return PixelPerfect.ToUnityUnits(this.myTransform.localPosition.y, this.mainCamera);
		}
	}

	private void Awake()
	{
		this.myTransform = base.transform;
		this.mainCamera = Camera.main;
	}

	private void OnEnable()
	{
		// The player transform is captured once per enable, so the box follows whichever player
		// object existed at that moment.
		this.playerTransform = ChampionManager.instance.playerTransform;
		this.lane1Y = LaneManager.instance.lanes[1].transform.position.y + this.feetOffset;
		this.lane5Y = LaneManager.instance.lanes[5].transform.position.y + this.headOffset - 0.175f;
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.InitialSoftUpdate, this.SoftUpdate);
	}

	private void OnDisable()
	{
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.InitialSoftUpdate, this.SoftUpdate);
	}

	private void SoftUpdate(GameObject dispatcher)
	{
		// While any finger touches the screen, repositioning is skipped and the box stays where it
		// was last placed.
		if (Input.touchCount <= 0)
		{
			float boxY = 0f;
			if (!this.goToHead)
			{
				boxY = this.feetPosition;
			}
			else
			{
				boxY = this.headPosition;
			}
			// Example: with the player at y 1.0 and goToHead false, boxY is 1.0 + 0.15 = 1.15
			// units, and that value is converted to pixels before it is assigned.
			this.myTransform.localPosition = new Vector3(this.myTransform.localPosition.x, PixelPerfect.ToPixels(boxY, this.mainCamera), this.myTransform.localPosition.z);
		}
	}

	public bool goToHead;

	private Transform myTransform;

	private Transform playerTransform;

	private Camera mainCamera;

	private float lane1Y;

	private float lane5Y;

	private float headOffset = 0.4161329f;

	private float feetOffset = 0.15f;
}
