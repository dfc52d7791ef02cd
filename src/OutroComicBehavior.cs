/*
 * Plays the end-of-game comic for the current base champion, then opens the game-over popup. It
 * picks the comic sprite by champion name, runs a circle wipe in timed phases on soft-pause
 * updates, and hands off to the popup system when the last phase ends. Each phase is gated by its
 * own inspector time, measured from zero.
 */
using UnityEngine;

public class OutroComicBehavior : MonoBehaviour {

	public float preCircleTime;
	public float initialCircleScaleTime;
	public float winkTime;
	public float finalCircleScaleTime;
	public float blackScreenTime;

	Transform circle;
	TweenScale circleTween;
	UISprite panel;
	
	float currentTime;
	bool preCircleDone, initialCircleScaleDone, winkDone, finalCircleScaleDone;
	
	void Awake() {
		circle = transform.Find("circle");
		circleTween = circle.GetComponent<TweenScale>();
		panel = transform.Find("panel").GetComponent<UISprite>();
	}
	
	void OnEnable() {
		// The sprite name is built from the lower-cased enum name, so each champion needs a sprite
		// named to match.
		string champString = ChampionManager.instance.currentBaseChampion.ToString().ToLower();
		panel.spriteName = "comic-end-"+champString;
		
		// The target size is set here on every enable because the wink phase overwrites
		// circleTween.to with the shrunk size.
		switch(ChampionManager.instance.currentBaseChampion) {
		case Enums.BasePlayableChampions.Blitz:
			circle.localPosition = new Vector3(12f, 170f, circle.localPosition.z);
			circleTween.to = new Vector3(200f, 200f, 0.00001f);
			break;
		case Enums.BasePlayableChampions.Thresh:
			circle.localPosition = new Vector3(60f, 135f, circle.localPosition.z);
			circleTween.to = new Vector3(200f, 200f, 0.00001f);
			break;
		case Enums.BasePlayableChampions.Nautilus:
			circle.localPosition = new Vector3(-87f, 84f, circle.localPosition.z);
			circleTween.to = new Vector3(300f, 300f, 0.00001f);
			break;
		}
		
		currentTime = 0;
		preCircleDone = initialCircleScaleDone = winkDone = finalCircleScaleDone = false;
		
		// Registered under the SoftPause update type, so the sequence advances while the game is
		// soft-paused.
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}

	void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}
	
	void SoftUpdate(GameObject dispatcher) {
		// Each phase sets currentTime back to 0 when it ends, so any time past a threshold is
		// dropped, not carried into the next phase.
		currentTime += Time.deltaTime;
		
		if(!preCircleDone) {
			if(currentTime >= preCircleTime) {
				currentTime = 0;
				preCircleDone = true;
				
				// The circle starts at 2000 and closes to the champion's size, leaving a small
				// opening over the panel.
				circleTween.from = new Vector3(2000f, 2000f, 0.00001f);
				circleTween.duration = initialCircleScaleTime;
				circleTween.ResetToBeginning();
				circleTween.PlayForward();
			}
		}
		else if(!initialCircleScaleDone) {
			if(currentTime >= initialCircleScaleTime) {
				currentTime = 0;
				initialCircleScaleDone = true;
			}
		}
		else if(!winkDone) {
			if(currentTime >= winkTime) {
				currentTime = 0;
				winkDone = true;
				
				// Starts the shrink from the size the previous tween reached, so the circle does
				// not jump.
				circleTween.from = circleTween.to;
				circleTween.to = new Vector3(0.001f, 0.001f, 0.00001f);
				circleTween.duration = finalCircleScaleTime;
				circleTween.ResetToBeginning();
				circleTween.PlayForward();
			}
		}
		else if(!finalCircleScaleDone) {
			if(currentTime >= finalCircleScaleTime) {
				currentTime = 0;
				finalCircleScaleDone = true;
			}
		}
		else {
			if(currentTime >= blackScreenTime) {
				// Disabling the component runs OnDisable, which stops further soft updates.
				enabled = false;
				
				PopupManager.instance.currentPopup = Enums.PopupType.GameOver;
				
				// The results callout shows at most once, and only when the player's gold can buy
				// the cheapest upgrade.
				if(!UpgradeManager.instance.hasShownResultsScreenCallout && CurrencyManager.instance.totalGold >= UpgradeManager.instance.CheapestUpgradePrice()) {
					UpgradeManager.instance.hasShownResultsScreenCallout = true;
					PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.ResultsScreenCallout;
				}
			}
		}
	}
}
