/*
 * Plays a click sound on press; a click soft-pauses the game and opens the outro comic popup by
 * enabling its OutroComicBehavior.
 */
using UnityEngine;

public class VictoryContinueButtonBehavior : MonoBehaviour {
    private void OnPress(bool down) {
		if (down) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND, 1f);
		}
	}
	private void OnClick() {
		SoftPauseScript.softPaused = true;

		PopupManager.instance.currentPopup = Enums.PopupType.OutroComic;
		PopupCollection.instance.outroComicPopup.GetComponent<OutroComicBehavior>().enabled = true;
	}
}
