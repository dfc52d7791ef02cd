/*
 * Plays the player's grab animation when the mouse or touch first presses on this object's parent
 * collider. The UI camera ray is tested against layerMask, and the parent is matched by name.
 * mouseDown records an ongoing press, so holding the press does not repeat the grab. Releasing,
 * moving off the target or losing control resets it.
 */
using System;
using UnityEngine;

public class GrabHemisphereClickScript : MonoBehaviour
{
	private void Init()
	{
		this.myParent = base.transform.parent;
	}

	private void OnEnable()
	{
		this.mouseDown = false;
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, this.SoftUpdate);
	}

	private void OnDisable()
	{
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, this.SoftUpdate);
	}

	private void SoftUpdate(GameObject dispatcher)
	{
		// The parent is looked up lazily on the first soft update, because no Awake sets it.
		if (this.myParent == null)
		{
			this.Init();
		}
		if (ControlsManager.canControl)
		{
			if (Input.GetMouseButton(0))
			{
				Ray ray = CameraManager.instance.uiCamera.ScreenPointToRay(Input.mousePosition);
				RaycastHit raycastHit;
				if (Physics.Raycast(ray, out raycastHit, 100000f, this.layerMask) && raycastHit.transform.name == this.myParent.name)
				{
					if (!this.mouseDown)
					{
						// mouseDown is set before the PlayerCanGrab check. A press that is refused
						// is therefore not retried until it is released or moves off the target.
						this.mouseDown = true;
						if (!ControlsManager.PlayerCanGrab())
						{
							return;
						}
						PlayerAnimationController.instance.PlayGrabAnimation();
					}
				}
				else
				{
					this.mouseDown = false;
				}
			}
			else
			{
				this.mouseDown = false;
			}
		}
		else
		{
			this.mouseDown = false;
		}
	}

	public LayerMask layerMask;

	private Transform myParent;

	private bool mouseDown;
}
