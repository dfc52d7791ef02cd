/*
 * Holds inspector references to the game's popup objects and exposes them through a static
 * instance set in Awake. The two getters group these references into primary and secondary popups
 * and build a new array on each call.
 */
using UnityEngine;

public class PopupCollection : MonoBehaviour
{
    private static PopupCollection mInstance;

    /// <summary>
    /// These ten are the entries getAllPopups returns, in this order.
    /// </summary>
    public GameObject pausePopup;
    public GameObject gameOverPopup;
    public GameObject optionsPopup;
    public GameObject victoryPopup;
    public GameObject upgradeSelectionPopup;
    public GameObject outroComicPopup;
    public GameObject resumeCountdownPopup;
    public GameObject selectChampionPopup;
    public GameObject selectItemPopup;
    public GameObject debugPanelPopup;

    // Secondary Popups
    public GameObject progressWarningSecondaryPopup;
    /// <summary>
    /// These, together with progressWarningSecondaryPopup, make up the eight entries of
    /// getAllSecondaryPopups.
    /// </summary>
    public GameObject confirmDialoguePopup;
    public GameObject confirmMessagePopup;
    public GameObject achievementsScreenPopup;
    public GameObject leaderboardsScreenPopup;
    public GameObject resultsScreenCalloutPopup;
    public GameObject selectLanguagePopup;
    public GameObject legalPanelPopup;

    public static PopupCollection instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        mInstance = this;
    }

    public GameObject[] getAllPopups()
    {
        // Field values are read at call time, so assigning a popup field later does not change an
        // array returned earlier.
        GameObject[] popups = { pausePopup, 
                                    gameOverPopup, 
                                    optionsPopup, 
                                    victoryPopup, 
                                    upgradeSelectionPopup,
                                    outroComicPopup,
                                    resumeCountdownPopup,
                                    selectChampionPopup,
                                    selectItemPopup,
                                    debugPanelPopup };
        return popups;
    }

    public GameObject[] getAllSecondaryPopups()
    {
        // The entries follow the order of the field declarations.
        GameObject[] popups = { progressWarningSecondaryPopup, confirmDialoguePopup, confirmMessagePopup, achievementsScreenPopup, leaderboardsScreenPopup, resultsScreenCalloutPopup, selectLanguagePopup, legalPanelPopup };
        return popups;
    }
}
