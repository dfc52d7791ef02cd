/*
 * Moves the player one step up or down while the pointer is held over this object's collider. The
 * direction comes from comparing the press height on the UI camera with the player's y.
 */
using System;
using UnityEngine;

public class MoveOnPress : MonoBehaviour
{
	private void Awake()
	{
		// The UI camera is found by a fixed hierarchy path: a "UI Root" object with a "Camera"
		// child.
		this.uiCamera = GameObject.Find("UI Root").transform.Find("Camera").GetComponent<Camera>();
	}

	private void Init()
	{
		this.playerTransform = ChampionManager.instance.playerTransform;
		this.movement = this.playerTransform.GetComponent<PlayerMovementBehavior>();
		this.movement.enabled = true;
	}

	private void OnEnable()
	{
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, this.SoftUpdate);
	}

	private void OnDisable()
	{
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, this.SoftUpdate);
	}

	private void SoftUpdate(GameObject dispatcher)
	{
		// The player's components are resolved lazily on the first soft update, and movement is
		// switched on there.
		if (this.movement == null)
		{
			this.Init();
		}
		// The movedThisFrame check stops this script from adding a second move in a frame where
		// the player already moved.
		if (ControlsManager.PlayerCanMove(true) && ControlsManager.canControl && !this.movement.movedThisFrame)
		{
			this.HandleInput();
		}
	}

	private void HandleInput()
	{
		if (Input.GetMouseButton(0))
		{
			Ray ray = this.uiCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit raycastHit;
			if (Physics.Raycast(ray, out raycastHit) && raycastHit.collider.name == base.gameObject.name)
			{
				// Example: with offset 0.01, deadzone 0.01 and the player at y 1.0, a press at y
				// 1.05 gives pressY 1.06. The difference is 0.06, which is above 0.01, so MoveUp
				// runs. A press at 0.99 gives a difference of 0 and no move.
				float pressY = ray.origin.y + this.offset;
				if (pressY - this.playerTransform.position.y > this.deadzone)
				{
					this.movement.MoveUp(1f);
				}
				else if (pressY - this.playerTransform.position.y < -this.deadzone)
				{
					this.movement.MoveDown(1f);
				}
			}
		}
	}

	private Transform playerTransform;

	public float deadzone = 0.01f;

	public float offset = 0.01f;

	private Camera uiCamera;

	private PlayerMovementBehavior movement;
}
