/*
 * Keeps a static handle to the in-game UI root so other code can show or hide it and slide its top
 * bar. Awake caches the bar tween and two mode panels. On the game screen it shows the panel for
 * story or infinite mode and sets the camera's gold magnet anchor. It also hides both item windows
 * when no upgrades are chosen. OnLevelWasLoaded repeats the top-bar setup each time a level loads.
 */
using UnityEngine;

public class UIVisibilityManager : MonoBehaviour
{
	private static UIVisibilityManager mInstance;
	public static UIVisibilityManager instance { get { return mInstance; } }
	
	GameObject myObject;
	
	TweenPosition uiTween;
	
	GameObject storyUnit;
	GameObject infiniteUnit;
	
	void Awake ()
	{
		// The instance that ran Awake most recently becomes the one returned by instance.
		mInstance = this;
		
		myObject = gameObject;
		
		// The tween comes from a scene-wide name search, while the mode panels are found below
		// through this object's own path.
		uiTween = GameObject.Find("top ui bar").GetComponent<TweenPosition>();
		
		Transform t = transform.Find("UI Panel/top ui bar");
		storyUnit = t.Find("story unit").gameObject;
		infiniteUnit = t.Find("infinite unit").gameObject;
		
		if(ScreenManager.instance.currentLevelIndex == Constants.instance.GAME_SCREEN_INDEX)
		{
			InitTopBar();
		}
		
		// Both windows are hidden only when both upgrade slots are None. If either slot is set,
		// both windows stay.
		if(UpgradeManager.instance.upgradeOne == Enums.UpgradeNames.None && UpgradeManager.instance.upgradeTwo == Enums.UpgradeNames.None)
		{
			GameObject.Find("item 1 window").SetActive(false);
			GameObject.Find("item 2 window").SetActive(false);
		}
	}
	
	void OnLevelWasLoaded(int level)
	{
		if(ScreenManager.instance.currentLevelIndex == Constants.instance.GAME_SCREEN_INDEX)
		{
			InitTopBar();
		}
	}
	
	void InitTopBar()
	{
		// Exactly one of the two units is active, chosen by the mode flag.
		storyUnit.SetActive(!StartingGameInfoManager.isInfiniteMode);
		infiniteUnit.SetActive(StartingGameInfoManager.isInfiniteMode);
		
		CameraManager.instance.goldMagnetAnchor = GameObject.Find("gold unit").transform.Find("gold");
	}
	
	public void SetVisible( bool visible )
	{
		myObject.SetActive( visible );
	}
	
	public void TweenUIBar(bool forward = true)
	{
		if(forward)
		{
			// Forward always restarts from the beginning. Reverse plays back from wherever the
			// tween currently is.
			uiTween.ResetToBeginning();
			uiTween.PlayForward();
		}
		else
		{
			uiTween.PlayReverse();
		}
	}
}
