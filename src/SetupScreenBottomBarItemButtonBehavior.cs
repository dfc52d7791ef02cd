/*
 * On click, turns the map view off and enables itself. Each soft update it then looks for the
 * "items" object and opens the popup for the first or second equipped upgrade, then disables
 * itself.
 */
using UnityEngine;

using System.Text.RegularExpressions;

public class SetupScreenBottomBarItemButtonBehavior : MonoBehaviour {
	
	public bool isUpgradeTwo;
	
	void OnPress(bool down) {
		if(down) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND);
		}
	}
	
	void OnClick() {
		SetupScreenWindowManager.showMap = false;
		enabled = true;
	}
	
	void OnEnable() {
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	
	void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	
	void SoftUpdate(GameObject e) {
		GameObject items = GameObject.Find("items");
		
		if(items != null) {
			Enums.UpgradeNames upgradeName = isUpgradeTwo ? UpgradeManager.instance.upgradeTwo : UpgradeManager.instance.upgradeOne;
			// Inserts a space before every capital letter except the first, then lower-cases:
			// "AbcDef" becomes "abc def".
			string upgradeNameString = Regex.Replace(upgradeName.ToString(), "(?!^)([A-Z])", " $1").ToLower();
			items.GetComponent<SetupScreenSetUpItemButtonsBehavior>().DisplayPopup(upgradeName, upgradeNameString, true);
			// Disabling removes the soft-update handler, so the popup opens once per click.
			enabled = false;
		}
	}
}
