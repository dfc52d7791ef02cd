/*
 * Plays the menu click sound on press and clears the secondary popup on click.
 */
using UnityEngine;

public class ConfirmMessageSecondaryPopupOKButtonBehavior : MonoBehaviour {

	void OnPress(bool down) {
		if(down) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND);
		}
	}
	
	void OnClick() {
		PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
	}
}
