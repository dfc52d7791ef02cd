using UnityEngine;

/// <summary>
/// Changes screens: the doors close, the next level loads behind them, and they open again on the
/// new screen. Lives on "_ScreenAndPopupManager" with PopupManager and ShowPopupsBehavior, and takes
/// the scene's door transition ("screen transition") under itself so that it outlives level loads.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	private static ScreenManager mInstance;

	public static ScreenManager instance
	{
		get
		{
			return mInstance;
		}
	}

	private int _currentLevelIndex;
	private int _previousLevelIndex = -1;
	private ScreenTransitionManager _transitionManager;
	private Enums.PopupType _popupToStartNextScreenOn;
	private Enums.SecondaryPopupType _secondaryPopupToStartNextScreenOn;
	private bool _isChangingScreens;

	private int levelToLoad;
	private bool isUsingTransition;

	public int currentLevelIndex
	{
		get
		{
			return _currentLevelIndex;
		}
	}

	/// <summary>
	/// Negative until the first screen change has loaded a level.
	/// </summary>
	public int previousLevelIndex
	{
		get
		{
			return _previousLevelIndex;
		}
	}

	public ScreenTransitionManager transitionManager
	{
		get
		{
			return _transitionManager;
		}
	}

	/// <summary>
	/// Shown once the next screen is loaded, then cleared.
	/// </summary>
	public Enums.PopupType popupToStartNextScreenOn
	{
		get
		{
			return _popupToStartNextScreenOn;
		}
		set
		{
			_popupToStartNextScreenOn = value;
		}
	}

	/// <summary>
	/// The same for the secondary popup.
	/// </summary>
	public Enums.SecondaryPopupType secondaryPopupToStartNextScreenOn
	{
		get
		{
			return _secondaryPopupToStartNextScreenOn;
		}
		set
		{
			_secondaryPopupToStartNextScreenOn = value;
		}
	}

	/// <summary>
	/// True from ChangeScreen until the doors are fully open on the new screen.
	/// </summary>
	public bool isChangingScreens
	{
		get
		{
			return _isChangingScreens;
		}
		set
		{
			_isChangingScreens = value;
		}
	}

	void Awake()
	{
		mInstance = this;
		_currentLevelIndex = Application.loadedLevel;

		GameObject doors = GameObject.Find("screen transition");
		if(doors != null)
		{
			doors.transform.parent = transform;
			_transitionManager = doors.GetComponent<ScreenTransitionManager>();
			_transitionManager.OnTransitionInFinished += LoadNextLevel;
		}
	}

	/// <summary>
	/// With l_useTransition the level loads behind the closed doors; without it, it loads at once.
	/// l_loadAsync loads it over frames rather than in one go. A request made while a change is
	/// under way is ignored.
	/// </summary>
	public void ChangeScreen(int l_levelIndex, bool l_useTransition, bool l_loadAsync)
	{
		if(isChangingScreens)
		{
			return;
		}
		isChangingScreens = true;
		levelToLoad = l_levelIndex;
		isUsingTransition = l_useTransition && _transitionManager != null;

		if(isUsingTransition)
		{
			_transitionManager.levelLoad = null;
			_transitionManager.StartTransitionIn();
		}
		else if(l_loadAsync)
		{
			Application.LoadLevelAsync(levelToLoad).allowSceneActivation = true;
		}
		else
		{
			Application.LoadLevel(levelToLoad);
		}
	}

	/// <summary>
	/// Runs when the doors report closed; the transition manager releases the activation once its
	/// bar is full.
	/// </summary>
	void LoadNextLevel()
	{
		if(isChangingScreens && isUsingTransition)
		{
			AsyncOperation levelLoad = Application.LoadLevelAsync(levelToLoad);
			levelLoad.allowSceneActivation = false;
			_transitionManager.levelLoad = levelLoad;
		}
	}

	void OnLevelWasLoaded(int level)
	{
		_previousLevelIndex = _currentLevelIndex;
		_currentLevelIndex = level;

		if(isUsingTransition)
		{
			// The doors hand the queued popups over and clear isChangingScreens once open.
			isUsingTransition = false;
			_transitionManager.StartTransitionOut();
		}
		else
		{
			PopupManager.instance.currentPopup = popupToStartNextScreenOn;
			PopupManager.instance.currentSecondaryPopup = secondaryPopupToStartNextScreenOn;
			popupToStartNextScreenOn = Enums.PopupType.None;
			secondaryPopupToStartNextScreenOn = Enums.SecondaryPopupType.None;
			isChangingScreens = false;
		}
	}
}
