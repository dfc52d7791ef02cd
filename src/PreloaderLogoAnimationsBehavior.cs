/*
 * Runs the preloader logo sequence as a state machine on soft updates, then opens the title
 * screen. Each state waits for its inspector time, counted from a timer that resets on each state
 * change. The fade states set up the logo's fade component, and the last state disables this
 * component and changes screens.
 */
using UnityEngine;

public class PreloaderLogoAnimationsBehavior : MonoBehaviour {
	
	public float timeToDelayRiotFadeIn, timeToFadeRiotIn, timeToStayOnRiot, timeToFadeRiotOut, 
	timeToWaitToChangeScreens;
	
	FadeInOrOutSpriteBehavior riotLogo;
	
	int currentState;
	float currentTime;
	
	public bool isComplete;
	
	void Awake() {
		riotLogo = transform.FindChild("riot logo").GetComponent<FadeInOrOutSpriteBehavior>();
	}
	
	void OnEnable() {
		// Starts at state 2, so the delay and fade-in states 0 and 1 are skipped when enabled.
		currentState = 2;
		
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}

	void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	
	void SoftUpdate(GameObject dispatcher) {
		Debug.Log("prefabs loaded = " + PrefabManager.instance.PercentageLoaded());
		
		currentTime += Time.deltaTime;
		
		switch(currentState) {
		case 0:
			if(currentTime >= timeToDelayRiotFadeIn) {
				currentState++;
				currentTime = 0;
			}
			break;
			
		case 1:
			// The fade is set up only while the fade component is disabled, so a running fade is
			// not restarted each frame.
			if(!riotLogo.enabled) {
				riotLogo.startAlpha = 0.0f;
				riotLogo.endAlpha = 1.0f;
				riotLogo.timeToReachEndAlpha = timeToFadeRiotIn;
				riotLogo.enabled = true;
			}
			if(currentTime >= timeToFadeRiotIn) {
				currentState++;
				currentTime = 0;
			}
			break;
			
		case 2:
			if(currentTime >= timeToStayOnRiot) {
				currentState++;
				currentTime = 0;
			}
			break;
			
		case 3:
			if(!riotLogo.enabled) {
				riotLogo.startAlpha = 1.0f;
				riotLogo.endAlpha = 0.0f;
				riotLogo.timeToReachEndAlpha = timeToFadeRiotOut;
				riotLogo.enabled = true;
			}
			if(currentTime >= timeToFadeRiotOut) {
				currentState++;
				currentTime = 0;
			}
			break;
			
		case 4:
			// States 4 to 7 each advance on their first update, so together they take four
			// updates.
			currentState++;
			currentTime = 0;
			break;
			
		case 5:
			currentState++;
			currentTime = 0;
			break;
			
		case 6:
			currentState++;
			currentTime = 0;
			break;
			
		case 7:
			currentState++;
			currentTime = 0;
			break;
			
		case 8:
			if(currentTime >= timeToWaitToChangeScreens) {
				// Disabling first removes the soft-update handler through OnDisable, so the screen
				// change is requested once.
				enabled = false;
				ScreenManager.instance.ChangeScreen(Constants.instance.TITLE_SCREEN_INDEX, false, true);
			}
			break;
		}
	}
}
