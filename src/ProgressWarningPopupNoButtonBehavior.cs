/*
 * Plays the click sound unless overrideSound is set, and reports clicks to the yes/no relay on the
 * parent object.
 */
using UnityEngine;

public class ProgressWarningPopupNoButtonBehavior : MonoBehaviour {

	public bool overrideSound;

	ProgressWarningPopupButtonsBehavior buttons;
	
	void Awake() {
		// Expects the relay component on the direct parent.
		buttons = transform.parent.GetComponent<ProgressWarningPopupButtonsBehavior>();
	}
	
	void OnPress(bool down) {
		if(down && !overrideSound) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND);
		}
	}
	
	void OnClick() {
		buttons.NoButtonClicked();
	}
}
