/*
 * Runs the screen-change transition with two door halves driven by position tweens.
 * StartTransitionIn closes the doors with inCurve. When the left tween finishes, the closed state
 * starts a countdown. Update then shows the logo and a progress bar fed by a loading value, lets
 * the scene activate, and raises OnTransitionInFinished. StartTransitionOut uses timed Invokes to
 * adjust popups before the doors reopen with outCurve. When they finish, ScreenManager's changing
 * flag is cleared and the collider is disabled. The transitioningIn and transitioningOut flags
 * decide which finish handler acts.
 */
using UnityEngine;

public class ScreenTransitionManager : MonoBehaviour
{
	public event EventHandler OnTransitionInFinished;
	public delegate void EventHandler();
	
	public AnimationCurve inCurve;
	public AnimationCurve outCurve;
	
	/// <summary>
	/// Seconds after the doors close before the loading UI appears. The finish event follows 0.1
	/// seconds later.
	/// </summary>
	public float timeToWaitAfterDoorsCloseToTransition;
	
	TweenPosition leftTween;
	TweenPosition rightTween;
	
	UISprite logo;
	GameObject progressBarObj;
	UIProgressBar progressBar;
	
	bool transitioningIn = false;
	bool transitioningOut = false;
	
	ShowPopupsBehavior showPopups;
	
	/// <summary>
	/// Set by another component. OnEnable and OnDisable null it, so it must be assigned after the
	/// object is enabled.
	/// </summary>
	public AsyncOperation levelLoad = null;
	public bool doorsAreClosed = false;
	/// <summary>
	/// Fed by another component while loading starts from the preloader scene. It replaces
	/// levelLoad.progress in that case.
	/// </summary>
	public float progress = 0;
	
	float currentTime = 0;
	bool countdownToTransition = false;
	float currentCheckTime = 0;
	bool wasLoadingFromPreloader = false;
	
	BoxCollider box;
	
	void Awake()
	{
		Transform t = transform;
		
		// Children are found by name, so renaming any of them in the scene breaks Awake.
		leftTween = t.Find("left half").GetComponent<TweenPosition>();
		rightTween = t.Find("right half").GetComponent<TweenPosition>();
		logo = t.Find("logo").GetComponent<UISprite>();
		progressBarObj = t.Find("progress bar").gameObject;
		progressBar = progressBarObj.GetComponent<UIProgressBar>();
		
		// Both handlers listen to the left tween only. Each one checks its direction flag, so only
		// the handler for the current direction does anything.
		leftTween.onFinished.Add (new EventDelegate (this, "OnInFinished"));
		leftTween.onFinished.Add (new EventDelegate (this, "OnOutFinished"));
		box = GetComponent<BoxCollider>();
	}
	
	public void StartTransitionIn()
	{	
		transitioningIn = true;
		transitioningOut = false;

		leftTween.animationCurve = 
		rightTween.animationCurve = inCurve;
		
		leftTween.PlayForward ();
		rightTween.PlayForward ();
		logo.enabled = false;
		
		progressBarObj.SetActive(false);
		progressBar.value = 0;
		
		doorsAreClosed = false;
		countdownToTransition = false;
		wasLoadingFromPreloader = false;
		
		BPRSoundManager.instance.PlaySound(Constants.instance.TRANSITION_DOORS_CLOSE_SOUND, 0.5f);
		
		// The collider stays enabled for the whole transition and is disabled only when the doors
		// finish opening.
		box.enabled = true;
	}

	void OnInFinished()
	{
		if( transitioningIn )
		{
			doorsAreClosed = true;
			currentCheckTime = 0;
			countdownToTransition = true;
			currentTime = 0;
		}
	}

	void EnableLoadingUI()
	{
		// This runs every frame once the wait has passed. The checks make the setup happen once
		// per transition.
		if(!logo.enabled)
		{
			string logoSpriteName = "title-logo";
			if(OptionsManager.IsLanguageChineseSimplified)
				logoSpriteName += "-zh_CN";
			logo.spriteName = logoSpriteName;
			
			logo.enabled = true;
		}
		
		if(!progressBarObj.activeSelf)
		{
			progressBarObj.SetActive(true);
			progressBar.value = 0;
		}
	}
	
	void FinishTransitionIn()
	{
		if( OnTransitionInFinished != null )
		{
			OnTransitionInFinished();
		}
		// Clearing the countdown makes the event fire once per transition.
		countdownToTransition = false;
	}
	
	void OnEnable ()
	{
		levelLoad = null;
	}
	
	void OnDisable ()
	{
		levelLoad = null;
	}
	
	void Update()
	{
		HandleUpdate();
	}
	
	void HandleUpdate ()
	{
		if(doorsAreClosed)
		{
			currentCheckTime += Time.deltaTime;
			
			if(Application.loadedLevel == Constants.instance.PRELOADER_SCREEN_INDEX)
			{
				// Latched once the preloader level is seen. It is cleared only by the next
				// StartTransitionIn.
				wasLoadingFromPreloader = true;
			}
			
			if(wasLoadingFromPreloader)
			{
				// Round(3) is applied to the scaled value. For example, a progress of 0.9 gives
				// 0.999, which passes the 0.99 check below.
				progressBar.value = (progress*1.11f).Round(3);
			}
			else if(levelLoad != null)
			{
				progressBar.value = (levelLoad.progress*1.11f).Round(3);
			}
			else if(currentCheckTime >= 2f)
			{
				progressBar.value = Random.Range(0, 1f);
				Debug.Log("****************ERROR!!! LEVEL LOAD IS NULL!!****************");
			}
			
			if(progressBar.value >= 0.99f && levelLoad != null)
			{
				// The scene activates only when a real level load exists, never from the preloader
				// or random-value paths alone.
				levelLoad.allowSceneActivation = true;
			}
		}
		
		if(countdownToTransition)
		{
			currentTime += Time.deltaTime;
			if(currentTime >= timeToWaitAfterDoorsCloseToTransition)
			{
				EnableLoadingUI();
			}
		
			if(currentTime >= (timeToWaitAfterDoorsCloseToTransition + 0.1f))
			{
				FinishTransitionIn();
			}
		}
	}
	
	public void StartTransitionOut()
	{
		logo.enabled = false;
		progressBarObj.SetActive(false);
		
		showPopups = GameObject.Find("_ScreenAndPopupManager").GetComponent<ShowPopupsBehavior>();
		// The rising delays of 0.033, 0.067 and 0.1 seconds make the popups activate, then
		// deactivate, and only then let the doors open.
		Invoke("InitPopups", 0.033f);
		Invoke("HidePopups", 0.067f);
		
		Invoke("TransitionOut", 0.1f);
	}
	
	void ShowPopups(bool active)
	{
		if(PopupCollection.instance.pausePopup != null)
		{
			showPopups.mySetActiveRecursively(PopupCollection.instance.pausePopup, active);
		}
		if(PopupCollection.instance.gameOverPopup != null)
		{
			showPopups.mySetActiveRecursively(PopupCollection.instance.gameOverPopup, active);
		}
	}
	
	void InitPopups()
	{
		ShowPopups(true);
	}
	
	void HidePopups()
	{
		ShowPopups(false);
		
		// Hands the pending popups over to PopupManager, then resets them to None so they are
		// applied once.
		PopupManager.instance.currentPopup = ScreenManager.instance.popupToStartNextScreenOn;
		PopupManager.instance.currentSecondaryPopup = ScreenManager.instance.secondaryPopupToStartNextScreenOn;
		ScreenManager.instance.popupToStartNextScreenOn = Enums.PopupType.None;
		ScreenManager.instance.secondaryPopupToStartNextScreenOn = Enums.SecondaryPopupType.None;
	}

	void TransitionOut()
	{
		transitioningIn = false;
		transitioningOut = true;

		leftTween.animationCurve = 
		rightTween.animationCurve = outCurve;
		
		leftTween.PlayReverse();
		rightTween.PlayReverse();
		
		doorsAreClosed = false;
		
		BPRSoundManager.instance.PlaySound(Constants.instance.TRANSITION_DOORS_OPEN_SOUND, 0.5f);
	}

	void OnOutFinished()
	{
		if( transitioningOut )
		{
			// Only the reverse finish clears the screen-change flag. The forward finish is ignored
			// by its flag check.
			ScreenManager.instance.isChangingScreens = false;
			box.enabled = false;
		}
	}
}
