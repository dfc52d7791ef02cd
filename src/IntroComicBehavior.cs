/*
 * Shows the intro comic on one sprite and advances it each time AdvanceComic is called, then
 * leaves for the next screen once past the last panel. OnEnable reads the static championToShow,
 * which must be set before the comic is enabled. Blitz gets six numbered panels, and any other
 * champion gets a single sprite. Finishing records that the comic was seen, then either returns to
 * a menu or records the champion as played and opens the game screen.
 */
using UnityEngine;

public class IntroComicBehavior : MonoBehaviour {
	public static Enums.BasePlayableChampions championToShow;
	
	private UISprite panelSprite;
	public float[] timeToPlayPanels;
	
	private int currentPanel;
	private int numPanels;
    
	private void Awake() {
		panelSprite = transform.Find("panel").GetComponent<UISprite>();
	}
	
	private void OnEnable() {
		currentPanel = 1;
		if (championToShow == Enums.BasePlayableChampions.Blitz) {
			panelSprite.spriteName = "comic-intro-1";
			numPanels = 6;
		} else {
			// The enum name is lowercased, so Thresh gives "comic-intro-thresh" with a panel count
			// of 1, and the next click ends the comic.
			panelSprite.spriteName = string.Format("comic-intro-{0}", championToShow.ToString().ToLower());
			numPanels = 1;
		}
	}
	
	public void AdvanceComic() {
		if (enabled) {
			currentPanel++;
			if (currentPanel <= numPanels) {
				// Only Blitz reaches this branch past panel 1, since the numbered names follow
				// currentPanel: 2 through 6 show "comic-intro-2" to "comic-intro-6".
				panelSprite.spriteName = string.Format ("comic-intro-{0}", currentPanel.ToString ());
			} else {
				// Disabling first makes any further AdvanceComic call a no-op, so EndIntroComic
				// runs once per enable.
				enabled = false;
				EndIntroComic();
			}
		}
	}
	
	private void EndIntroComic() {
		SaveDataManager.instance.hasSeenIntroComic = true;

		bool shouldNotRunTutorial = (TutorialSequenceBehavior.instance.hasSeenTutorial && championToShow == Enums.BasePlayableChampions.Blitz);
		if (shouldNotRunTutorial) {
			ScreenManager.instance.popupToStartNextScreenOn = Enums.PopupType.Options;
		} else {
			switch (championToShow) {
				case Enums.BasePlayableChampions.Thresh:
					ChampionManager.instance.hasPlayedAsThresh = true;
					break;
				case Enums.BasePlayableChampions.Nautilus:
					ChampionManager.instance.hasPlayedAsNautilus = true;
					break;
				case Enums.BasePlayableChampions.Urf:
					ChampionManager.instance.hasPlayedAsUrf = true;
					break;
			}
		}
		// When the tutorial is skipped, this returns to the setup screen if that was the previous
		// level and to the title screen otherwise; in every other case it opens the game screen.
		ScreenManager.instance.ChangeScreen(shouldNotRunTutorial ? (ScreenManager.instance.previousLevelIndex == Constants.instance.SETUP_SCREEN_INDEX) ? Constants.instance.SETUP_SCREEN_INDEX : Constants.instance.TITLE_SCREEN_INDEX : Constants.instance.GAME_SCREEN_INDEX, true, true);
	}
}
