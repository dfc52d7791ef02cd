using UnityEngine;

public class PauseButtonBehavior : MonoBehaviour
{
	/// <summary>
	/// Pauses the game, or resumes it while the Pause popup is up. l_playSound plays the button's
	/// click (the back key passes false, having no button).
	/// </summary>
	public static void PauseButtonPressed(bool l_playSound)
	{
		if(l_playSound)
		{
			BPRSoundManager.instance.PlaySound(Constants.instance.MENU_BUTTON_CLICK_SOUND);
		}

		if(PopupManager.instance.currentPopup == Enums.PopupType.Pause)
		{
			PopupManager.instance.currentPopup = Enums.PopupType.None;
			SoftPauseScript.softPaused = false;
			AnalyticsManager.instance.SendGameResumedEvent();
		}
		else
		{
			SoftPauseScript.softPaused = true;
			PopupManager.instance.currentPopup = Enums.PopupType.Pause;
			AnalyticsManager.instance.SendGamePausedEvent();
		}
	}
}
