/*
 * Passes clicks to the IntroComicBehavior on the parent object and plays a click sound on press.
 */
using UnityEngine;

public class IntroComicButtonBehavior : MonoBehaviour {
	private IntroComicBehavior comic;
	
	private void Awake() {
		comic = transform.parent.GetComponent<IntroComicBehavior>();
	}
	
	private void OnPress(bool down) {
		if (down) {
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND, 1f);
		}
	}
	public void OnClick() {
		comic.AdvanceComic();
	}
}
