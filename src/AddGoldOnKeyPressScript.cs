/*
 * While enabled, pressing G during a soft update adds 100000 to both total gold and lifetime gold
 * and saves at once. Awake and every level load switch the component off and on again, so the
 * soft-update registration made in OnEnable is set up again.
 */
using System;
using UnityEngine;

public class AddGoldOnKeyPressScript : MonoBehaviour
{
	private void Awake()
	{
		base.enabled = false;
		base.enabled = true;
	}

	private void OnLevelWasLoaded(int level)
	{
		base.enabled = false;
		base.enabled = true;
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
		if (Input.GetKeyDown(KeyCode.G))
		{
			CurrencyManager.instance.totalGold += 100000;
			CurrencyManager.instance.SetLifetimeGold(CurrencyManager.instance.lifetimeGold + 100000);
			SaveDataManager.instance.Save();
		}
	}
}
