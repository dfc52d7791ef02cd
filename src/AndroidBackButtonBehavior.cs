/*
 * Handles the Escape key, which is the Android back button, once per frame through the final soft
 * update and the final soft pause events, so it also works while the game is paused. A press first
 * closes or answers any secondary popup. If there is none, it acts on the primary popup. If there
 * is no popup either, it acts on the current screen. On the title screen, back opens a
 * lose-progress warning, and the class listens to that warning's yes and no buttons for one
 * answer, either quitting the application or closing the warning.
 */
using System;
using UnityEngine;

public class AndroidBackButtonBehavior : MonoBehaviour
{
	private int screen
	{
		get
		{
			return ScreenManager.instance.currentLevelIndex;
		}
	}

	private Enums.PopupType popup
	{
		get
		{
			return PopupManager.instance.currentPopup;
		}
	}

	private Enums.SecondaryPopupType secondaryPopup
	{
		get
		{
			return PopupManager.instance.currentSecondaryPopup;
		}
	}

	private void Awake()
	{
		this.Init();
	}

	private void OnLevelWasLoaded(int level)
	{
		this.Init();
	}

	private void Init()
	{
		// The panel is looked up by name in each loaded scene. If the panel is not found,
		// warningPopup keeps its earlier value.
		GameObject warningPanel = GameObject.Find("Progress Warning Panel");
		if (warningPanel != null)
		{
			this.warningPopup = warningPanel.GetComponent<ProgressWarningPopupButtonsBehavior>();
		}
	}

	private void OnEnable()
	{
		// Subscribing to both the update event and the pause event lets back presses be handled
		// whether or not the game is soft-paused.
		SoftPauseScript.instance.ContinuousFinalSoftUpdate += this.SoftUpdate;
		SoftPauseScript.instance.ContinuousFinalSoftPause += this.SoftUpdate;
	}

	private void OnDisable()
	{
		SoftPauseScript.instance.ContinuousFinalSoftUpdate -= this.SoftUpdate;
		SoftPauseScript.instance.ContinuousFinalSoftPause -= this.SoftUpdate;
	}

	private void SoftUpdate(GameObject dispatcher)
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (this.secondaryPopup == Enums.SecondaryPopupType.None)
			{
				if (this.popup == Enums.PopupType.None)
				{
					// On the preloader and intro comic screens, back does nothing while no popup
					// is open.
					if (this.screen != Constants.instance.PRELOADER_SCREEN_INDEX && this.screen != Constants.instance.INTRO_COMIC_SCREEN_INDEX)
					{
						if (this.screen == Constants.instance.TITLE_SCREEN_INDEX)
						{
							// These handlers are added on each request. OnYesButton and OnNoButton
							// remove both of them again, so one answer clears the subscription.
							this.warningPopup.OnYesButton += this.OnYesButton;
							this.warningPopup.OnNoButton += this.OnNoButton;
							PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.LoseProgressWarning;
						}
						else if (this.screen == Constants.instance.SETUP_SCREEN_INDEX)
						{
							// On the setup screen, the first press closes the map if it is shown,
							// and a second press returns to the title screen.
							if (SetupScreenWindowManager.showMap)
							{
								SetupScreenWindowManager.showMap = false;
							}
							else
							{
								ScreenManager.instance.ChangeScreen(Constants.instance.TITLE_SCREEN_INDEX, true, true);
							}
						}
						else if (this.screen == Constants.instance.GAME_SCREEN_INDEX)
						{
							PauseButtonBehavior.PauseButtonPressed(false);
						}
					}
				}
				else
				{
					switch (this.popup)
					{
					case Enums.PopupType.Pause:
						PauseButtonBehavior.PauseButtonPressed(false);
						return;
					case Enums.PopupType.GameOver:
						ScreenManager.instance.ChangeScreen(Constants.instance.TITLE_SCREEN_INDEX, true, true);
						return;
					case Enums.PopupType.Options:
					case Enums.PopupType.SetupSelectChampion:
					case Enums.PopupType.SetupSelectItem:
						PopupManager.instance.currentPopup = Enums.PopupType.None;
						return;
					case Enums.PopupType.Victory:
					case Enums.PopupType.UpgradeSelection:
					case Enums.PopupType.OutroComic:
					case Enums.PopupType.ResumeCountdown:
						return;
					default:
						return;
					}
				}
			}
			else
			{
				switch (this.secondaryPopup)
				{
				case Enums.SecondaryPopupType.LeaderboardsScreen:
				case Enums.SecondaryPopupType.AchievmentsScreen:
				case Enums.SecondaryPopupType.SelectLanguage:
				case Enums.SecondaryPopupType.ResultsScreenCallout:
					PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
					break;
				case Enums.SecondaryPopupType.ConfirmMessage:
					// A confirm message on the preloader screen quits the application. On any
					// other screen it only closes the message.
					if (this.screen == Constants.instance.PRELOADER_SCREEN_INDEX)
					{
						Application.Quit();
					}
					else
					{
						PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
					}
					break;
				case Enums.SecondaryPopupType.ConfirmDialogue:
				case Enums.SecondaryPopupType.LoseProgressWarning:
					// Both dialogue types are dismissed as if No had been pressed.
					this.warningPopup.NoButtonClicked();
					break;
				}
			}
		}
	}

	private void OnYesButton()
	{
		// Both handlers are removed before acting, so a later warning does not call this class
		// twice.
		this.warningPopup.OnYesButton -= this.OnYesButton;
		this.warningPopup.OnNoButton -= this.OnNoButton;
		Application.Quit();
	}

	private void OnNoButton()
	{
		this.warningPopup.OnYesButton -= this.OnYesButton;
		this.warningPopup.OnNoButton -= this.OnNoButton;
		PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
	}

	private ProgressWarningPopupButtonsBehavior warningPopup;
}
