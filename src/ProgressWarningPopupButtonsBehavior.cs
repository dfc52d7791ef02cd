/*
 * Raises the yes and no events for the popup's child buttons; a click with no subscribers does
 * nothing.
 */
using UnityEngine;

public class ProgressWarningPopupButtonsBehavior : MonoBehaviour {

	public delegate void EventHandler();
	
	public event EventHandler OnYesButton;
	public event EventHandler OnNoButton;
	
	public void YesButtonClicked() {
		if(OnYesButton != null) {
			OnYesButton();
		}
	}
	
	public void NoButtonClicked() {
		if(OnNoButton != null) {
			OnNoButton();
		}
	}
}
