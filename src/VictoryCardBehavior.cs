/*
 * Plays the victory card. After a delay, two pieces slide from off-screen to their center
 * positions. An outside call to MakeFlash marks the card as arrived, which starts the flavor text
 * sliding in. After the flavor has stayed long enough, the continue button tweens in and the
 * component disables itself. SoftUpdate is hooked to both soft update and soft pause, so the card
 * keeps animating after MakeFlash sets softPaused. MakeFlash also does the victory bookkeeping:
 * per-champion statistics, a queued VictoryEvent, unlock notifications, end-game save data and
 * reset starting-game settings.
 */
using UnityEngine;

public class VictoryCardBehavior : MonoBehaviour {
	#region Pieces
	public Vector3 piece1OffScreenPosition1;
	public Vector3 piece1CenterPosition;
	public Vector3 piece2OffScreenPosition1;
	public Vector3 piece2CenterPosition;

	public float flavorOffScreenX1;
	public float timeToDelayEntrance;
	public float timeToArriveOnScreen;

	public float preAnimationTime;
	public float flavorTimeToArriveOnScreen;
	public float timeToStayInMiddle;

	
	private Transform piece1;
	private TweenPosition piece1Tween;
	private MeshRenderer piece1Mesh;
	
	private Transform piece2;
	private TweenPosition piece2Tween;
	private MeshRenderer piece2Mesh;

	private Transform flavor;
	private TweenPosition flavorTween;
	/// <summary>
	/// The flavor slides along x only, from flavorOffScreenX1 to 0, keeping the y and z it had in
	/// Awake.
	/// </summary>
	private float flavorCenterX;
	private float flavorY;
	private float flavorZ;
	private float flavorScale;

	private Transform flourish;
	private tk2dSprite flourishSprite;
	private MeshRenderer flourishMesh;
	private FadeInOrOutSpriteBehavior flourishFade;
	private tk2dSpriteAnimator flourishAnimation;
	private string flourishClip;
	
	private PunchEffectBackgroundFlashBehavior flash;

	private float currentTime;
	
	private bool hasStartedTweens;
	private bool hasArrivedInMiddle;
	private bool hasFinishedAnimation;
	private bool hasStartedFlavorTween;

	private MeshRenderer grayOverlay;

	private TweenPosition continueTween;
	#endregion


	private void Awake() {
		Transform rootTransform = transform;

		piece1 = rootTransform.FindChild("piece 1");
		piece1Tween = piece1.GetComponent<TweenPosition>();
		piece1Mesh = piece1.GetComponent<MeshRenderer>();
		
		piece2 = rootTransform.FindChild("piece 2");
		piece2Tween = piece2.GetComponent<TweenPosition>();
		piece2Mesh = piece2.GetComponent<MeshRenderer>();

		flavor = rootTransform.FindChild("flavor");
		flavorTween = flavor.GetComponent<TweenPosition>();

		flourish = rootTransform.FindChild("flourish");
		flourishSprite = flourish.GetComponent<tk2dSprite>();
		flourishMesh = flourish.GetComponent<MeshRenderer>();
		flourishFade = flourish.GetComponent<FadeInOrOutSpriteBehavior>();
		flourishAnimation = flourish.GetComponent<tk2dSpriteAnimator>();
		
		flash = rootTransform.FindChild("flash").GetComponent<PunchEffectBackgroundFlashBehavior>();

		flavorCenterX = 0f;
		flavorY = flavor.localPosition.y;
		flavorZ = flavor.localPosition.z;

		// Both lookups start at the card's grandparent, so the overlay and continue button must
		// stay under it.
		grayOverlay = rootTransform.parent.parent.FindChild("overlay panel").FindChild("sprite").GetComponent<MeshRenderer>();

		continueTween = rootTransform.parent.parent.FindChildRecursive("continue button").GetComponent<TweenPosition>();
	}
	
	private void OnEnable() {
		// Every enable puts the pieces and flavor back off-screen and clears the stage flags, so
		// the card replays from the start.
		piece1.localPosition = piece1OffScreenPosition1;
		piece2.localPosition = piece2OffScreenPosition1;
		flavor.localPosition = new Vector3(flavorOffScreenX1, flavorY, flavorZ);
		piece1Mesh.enabled = true;
		piece2Mesh.enabled = true;
		// The flourish starts hidden at full opacity; MakeFlash shows it and plays its clip.
		flourishMesh.enabled = false;
		flourishFade.enabled = false;
		flourishSprite.color = new Color(1f, 1f, 1f, 1f);
		flourishClip = "victory_flourish";
		
		currentTime = 0f;
		hasStartedTweens = false;
		hasArrivedInMiddle = false;
		hasStartedFlavorTween = false;
		
		// Hooked to both update types, so the animation keeps running while MakeFlash holds the
		// game soft-paused.
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}
	private void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}
	
	private void SoftUpdate(GameObject dispatcher) {
		currentTime += Time.deltaTime;
		
		// First stage: once timeToDelayEntrance has passed, both pieces tween to center over
		// timeToArriveOnScreen.
		if (!hasStartedTweens) {
			if (currentTime >= timeToDelayEntrance) {
				currentTime = 0f;
				hasStartedTweens = true;
				
				piece1Tween.from = piece1OffScreenPosition1;
				piece1Tween.to = piece1CenterPosition;
				piece1Tween.duration = timeToArriveOnScreen;
				piece1Tween.ResetToBeginning();
				piece1Tween.PlayForward();
				
				piece2Tween.from = piece2OffScreenPosition1;
				piece2Tween.to = piece2CenterPosition;
				piece2Tween.duration = timeToArriveOnScreen;
				piece2Tween.ResetToBeginning();
				piece2Tween.PlayForward();

				BPRSoundManager.instance.PlaySound(Constants.instance.BOSS_TITLE_CARD_EXIT, 1f);
			}
		} else if (hasArrivedInMiddle && !hasStartedFlavorTween) {
			// The timer restarts here, so the wait below is measured from the start of the flavor
			// slide.
			currentTime = 0f;
			hasStartedFlavorTween = true;
			
			flavorTween.from = new Vector3(flavorOffScreenX1, flavorY, flavorZ);
			flavorTween.to = new Vector3(flavorCenterX, flavorY, flavorZ);
			flavorTween.duration = flavorTimeToArriveOnScreen;
			flavorTween.ResetToBeginning();
			flavorTween.PlayForward();
		} else if (hasArrivedInMiddle && hasStartedFlavorTween) {
			// E.g. flavorTimeToArriveOnScreen 0.5 and timeToStayInMiddle 2 bring in the continue
			// button 2.5 s after the flavor starts.
			if (currentTime >= flavorTimeToArriveOnScreen + timeToStayInMiddle) {
				continueTween.ResetToBeginning();
				continueTween.PlayForward();

				// Disabling unhooks SoftUpdate and makes later MakeFlash calls do nothing.
				enabled = false;
			}
		}
	}
	
	private void PlayVictoryMusic() {
		BPRSoundManager.instance.PlayMusic(Constants.instance.GAME_VICTORY_STINGER, BPRSoundManager.instance.ProperMusicVolume() * 2f);
	}
	
	public void MakeFlash() {
		// Acts only while the card is running, i.e. after OnEnable and before the continue button
		// appears.
		if (enabled) {
			grayOverlay.enabled = true;
			// The game is soft-paused from here, and the continue button's click leaves it paused
			// when opening the outro comic.
			SoftPauseScript.softPaused = true;
			flash.enabled = true;
			currentTime = 0f;
			hasArrivedInMiddle = true;
			
			float intensity = 0.01f;
			CameraManager.instance.ShakeCameras(0f, false, true, false, 0f, intensity, 0f, 0.2f, intensity);
			
			BPRSoundManager.instance.PlaySound(Constants.instance.BOSS_DEFEAT_BACKGROUND_EFFECT_SHEEN_SOUND, 1f);
			
			flourishMesh.enabled = true;
			flourishAnimation.Play(flourishClip);
			if (ChampionManager.instance.currentBaseChampion == Enums.BasePlayableChampions.Blitz) {
				// unlock thresh
				bool shouldNotifyForThresh = ChampionManager.instance.CanBePurchased(Enums.PlayableChampions.Thresh);
			
				// The count is read before the increment so the check below can spot the first
				// Blitz win: 0 before and 1 after adds the infinite-mode notification.
				int numTimesBeatenAsBlitz = StatisticsManager.GetStatistic(StatisticsManager.numTimesGameBeatenAsBlitzKey);
				StatisticsManager.IncrementStatistic(StatisticsManager.numTimesGameBeatenAsBlitzKey, false);

				VictoryEvent victoryEvent = new VictoryEvent();
				EventManager.instance.QueueEvent(victoryEvent);
	
				// CanBePurchased is read before the statistic changes, so the notifications are
				// checked only when Thresh was not purchasable before this win.
				if (!shouldNotifyForThresh) {
					ChampionManager.instance.CheckForNotification(Enums.PlayableChampions.Thresh);
					ChampionManager.instance.CheckForNotification(Enums.PlayableChampions.ArcadeBlitz);
				}

				if (numTimesBeatenAsBlitz <= 0 && StatisticsManager.GetStatistic(StatisticsManager.numTimesGameBeatenAsBlitzKey) >= 1) {
					NotificationsManager.instance.AddNewNotification("IconInfinite", Localization.Get("unlocked infinite mode description"), Enums.NotificationType.Infinite);
				}
			} else if (ChampionManager.instance.currentBaseChampion == Enums.BasePlayableChampions.Thresh) {
				// unlock nautilus
				bool shouldNotifyForNautilus = ChampionManager.instance.CanBePurchased(Enums.PlayableChampions.Nautilus);

				StatisticsManager.IncrementStatistic(StatisticsManager.numTimesGameBeatenAsThreshKey, false);

				VictoryEvent victoryEvent = new VictoryEvent();
				EventManager.instance.QueueEvent(victoryEvent);
		
				if (!shouldNotifyForNautilus) {
					ChampionManager.instance.CheckForNotification(Enums.PlayableChampions.Nautilus);
				}
			} else {
				// unlock urf
				bool shouldNotifyForUrf = ChampionManager.instance.CanBePurchased(Enums.PlayableChampions.Urf);
				
				// Every champion other than Blitz and Thresh takes this branch and increments the
				// Nautilus statistic.
				StatisticsManager.IncrementStatistic(StatisticsManager.numTimesGameBeatenAsNautilusKey, false);

				VictoryEvent victoryEvent = new VictoryEvent();
				EventManager.instance.QueueEvent(victoryEvent);

				if (!shouldNotifyForUrf) {
					ChampionManager.instance.CheckForNotification(Enums.PlayableChampions.Urf);
				}
			}
			
			// The high score is copied before the two EndGameBehavior save calls run.
			SetGameOverScreenInfoBehavior.instance.oldScore = PoroManager.instance.highScore;
			EndGameBehavior.instance.SetInitialSaveData();
			EndGameBehavior.instance.SetFinalSaveData(true);
			// The starting settings are reset for the next run: Summoner's Rift, Jinx as next
			// boss, no summoned boss and no infinite mode.
			StartingGameInfoManager.startingBackground = Enums.BackgroundAreas.SummonersRift;
			StartingGameInfoManager.startingNextBoss = Enums.BossType.Jinx;
			StartingGameInfoManager.startingSummonBoss = false;
			StartingGameInfoManager.isInfiniteMode = false;
			PlayerAnimationController.instance.noMoreRunning = false;
		}
	}
}
