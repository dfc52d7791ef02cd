/*
 * On click, turns the map view off and enables itself. Each soft update it then looks for the
 * "wrapper" object, centers it on the current champion and disables itself.
 */
using UnityEngine;

public class SetupScreenBottomBarCharacterButtonBehavior : MonoBehaviour {
	
	void OnPress(bool down) {
		if(down) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND);
		}
	}
	
	void OnClick() {
		SetupScreenWindowManager.showMap = false;
		// Enabling registers SoftUpdate through OnEnable, which starts the search for the wrapper.
		enabled = true;
	}
	
	void OnEnable() {
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	
	void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	
	void SoftUpdate(GameObject e) {
		// Retries on every soft update until the wrapper exists. Disabling then removes the
		// handler.
		GameObject wrapper = GameObject.Find("wrapper");
		
		if(wrapper != null) {
			wrapper.GetComponent<SetupScreenMoveCharacterWindowsBehavior>().CenterOnWindow(ChampionManager.instance.currentBaseChampion);
			enabled = false;
		}
	}
}
