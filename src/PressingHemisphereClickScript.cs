/*
 * Turns held presses on this control's parent collider into player up or down moves during the
 * early soft update. Handler registration is gated by levelHasLoaded, which is set in Awake on the
 * first scene or when the game screen loads, and OnEnable is then called by hand. Player
 * components are resolved lazily through PlayerInit. OnDisable switches them off and clears
 * movement, so the next update resolves them again. ExecuteMovement also updates the shared
 * control arrow sprite and starts its fadeout.
 */
using System;
using UnityEngine;

public class PressingHemisphereClickScript : MonoBehaviour
{
	private void Awake()
	{
		// A negative previousLevelIndex means no earlier level is recorded, so OnLevelWasLoaded
		// will not run for this scene and the setup is done here.
		if (ScreenManager.instance.previousLevelIndex < 0)
		{
			this.Init();
			this.levelHasLoaded = true;
			this.OnEnable();
		}
	}

	private void OnLevelWasLoaded(int level)
	{
		if (level == Constants.instance.GAME_SCREEN_INDEX)
		{
			this.Init();
			this.levelHasLoaded = true;
			this.OnEnable();
		}
	}

	private void Init()
	{
		this.myTransform = base.transform;
		this.uiCamera = GameObject.Find("UI Root").transform.Find("Camera").GetComponent<Camera>();
		this.myParent = this.myTransform.parent;
		this.timeToWait = 0f;
	}

	private void PlayerInit()
	{
		GameObject player = ChampionManager.instance.player;
		this.lane = player.GetComponent<MoveToLaneBehavior>();
		this.movement = player.GetComponent<PlayerMovementBehavior>();
		this.movement.enabled = true;
		// Free pointer movement is enabled and lane snapping is disabled while this control owns
		// the player.
		this.lane.enabled = false;
		this.playerTransform = player.transform;
	}

	private void OnEnable()
	{
		if (this.levelHasLoaded)
		{
			SoftPauseScript.instance.AddToHandler(Enums.UpdateType.EarlySoftUpdate, this.SoftUpdate);
		}
	}

	private void OnDisable()
	{
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.EarlySoftUpdate, this.SoftUpdate);
		if (this.lane != null)
		{
			this.lane.enabled = false;
		}
		if (this.movement != null)
		{
			this.movement.enabled = false;
			this.movement = null;
		}
	}

	private void SoftUpdate(GameObject dispatcher)
	{
		if (this.movement == null)
		{
			this.PlayerInit();
		}
		if (this.timeToWait > 0f)
		{
			this.timeToWait -= Time.deltaTime;
		}
		// movingThisFrame is only set by ExecuteMovement and is cleared at the end of each update.
		// Pointer input is therefore skipped only when a move was already made, for example
		// through the public MoveCharacter, since the last update.
		if (this.timeToWait <= 0f && !this.movingThisFrame)
		{
			if (ControlsManager.PlayerCanMove(true))
			{
				if (ControlsManager.canControl && Input.GetMouseButton(0))
				{
					Ray ray = this.uiCamera.ScreenPointToRay(Input.mousePosition);
					RaycastHit raycastHit;
					if (Physics.Raycast(ray, out raycastHit, 100000f, this.layerMask) && raycastHit.transform.name == this.myParent.name)
					{
						this.MoveCharacter(ray.origin);
					}
					else
					{
						ControlArrowManager.instance.SetSprite(this.isUp, false);
					}
				}
				else
				{
					// Resetting lastMouseY to -10 on release makes sure the next press is far
					// enough from it to choose a new direction.
					this.lastMouseY = -10f;
					ControlArrowManager.instance.SetSprite(this.isUp, false);
				}
			}
			else
			{
				ControlArrowManager.instance.SetSprite(this.isUp, false);
			}
		}
		this.movingThisFrame = false;
	}

	public void MoveCharacter()
	{
		this.ExecuteMovement(this.isUp);
	}

	public void MoveCharacter(Vector3 mousePosition)
	{
		if (this.determineIsUpFromPosition)
		{
			float distanceFromLastPress = Mathf.Abs(this.lastMouseY - mousePosition.y);
			// The direction is recomputed only after the pointer moves at least 0.15 vertically
			// and is at or left of this control. Example: with the player at 1.0, the threshold is
			// 1.05, so a press at 1.2 goes up, while a drag from 1.2 to 1.3 keeps going up.
			if (distanceFromLastPress >= 0.15f && mousePosition.x <= this.myTransform.position.x)
			{
				float upThresholdY = this.playerTransform.position.y + 0.05f;
				this.shouldMoveUp = (mousePosition.y > upThresholdY);
				this.lastMouseY = mousePosition.y;
			}
		}
		else
		{
			this.shouldMoveUp = this.isUp;
		}
		this.ExecuteMovement(this.shouldMoveUp);
	}

	private void ExecuteMovement(bool shouldMoveUp)
	{
		if (this.movement != null)
		{
			// At zero speed no step is taken, but the arrow still lights up and movingThisFrame is
			// still set.
			if (SpeedManager.instance.currentSpeed > 0f)
			{
				if (shouldMoveUp)
				{
					if (!this.movement.movedThisFrame)
					{
						this.movement.MoveUp(1f);
					}
				}
				else if (!this.movement.movedThisFrame)
				{
					this.movement.MoveDown(1f);
				}
			}
			this.movingThisFrame = true;
			ControlArrowManager.instance.SetSprite(shouldMoveUp, true);
			ControlArrowManager.instance.StartFadeoutCountdown();
		}
	}

	public LayerMask layerMask;

	public bool isUp;

	public bool determineIsUpFromPosition;

	private Transform myTransform;

	private MoveToLaneBehavior lane;

	public PlayerMovementBehavior movement;

	private Camera uiCamera;

	private Transform myParent;

	private float timeToWait;

	private bool movingThisFrame;

	private bool levelHasLoaded;

	private Transform playerTransform;

	private bool shouldMoveUp;

	private float lastMouseY;
}
