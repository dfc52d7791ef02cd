/*
 * Runs the first-play tutorial on the game screen as a chain of stages, then starts the intro
 * poros. Awake registers the singleton, marks every stage as shown and disables the component. On
 * the game screen, OnLevelWasLoaded looks up the UI, then either starts the game at once or
 * enables the component. OnEnable clears the stage flags and counters, spawns the first lane
 * marker and hooks SoftUpdate into the soft-pause dispatcher. SoftUpdate then advances one stage
 * at a time: reach lane 5, return to lane 2, two bumps, two grabs, an end message, then Ready and
 * Go. Two tween callbacks feed the end of the fades back into the chain.
 */
using UnityEngine;

public class TutorialSequenceBehavior : MonoBehaviour {
	/// <summary>
	/// Assigned in both Awake and Init, so instance points at this component from Awake onward.
	/// </summary>
	private static TutorialSequenceBehavior mInstance;
	
	public static TutorialSequenceBehavior instance {
		get {
			return mInstance;
		}
	}

	private bool _hasSeenTutorial;
	public bool hasSeenTutorial {
		get {
			return _hasSeenTutorial;
		}
		set {
			// Each assignment persists under HAS_SEEN_TUTORIAL_KEY; the getter returns only the
			// in-memory field.
			_hasSeenTutorial = value;
			SaveDataManager.instance.SetBool(Constants.instance.HAS_SEEN_TUTORIAL_KEY, _hasSeenTutorial);
		}
	}
	/// <summary>
	/// The first four stages each last at least this many seconds, even when their goal is met
	/// sooner.
	/// </summary>
	public float minimumTutorialTime;
	public float timeAfterTutorialToStart;
	
	#region Fields
	private Transform leftTutorialTransform;
	private TweenAlpha leftTutorial;
	private UILabel leftTutorialLabel;
	private TweenAlpha leftThumb1;
	private TweenAlpha leftThumb2;
	private TutorialLeftThumbBehavior leftThumb1Movement;
	private TutorialLeftThumbBehavior leftThumb2Movement;
	
	private TweenAlpha leftTutorial2;
	private UILabel leftTutorial2Label;
	
	private Transform middleTutorialTransform;
	private TweenAlpha middleTutorial;
	private UILabel middleTutorialLabel;
	
	private TweenAlpha rightHemisphere;
	private TweenAlpha rightThumb;
	private TutorialRightThumbBehavior rightThumbMovement;
	private TweenAlpha ripple;
	private Transform rightTutorialTransform;
	private TweenAlpha rightTutorial;
	private UILabel rightTutorialLabel;
	
	private TweenAlpha endTutorial;
	#endregion


	#region Tutorial bits
	/// <summary>
	/// Seconds since the current stage began; each stage change resets it to 0.
	/// </summary>
	private float currentTime;
	[HideInInspector]
	public bool hasMoved;
	[HideInInspector]
	public bool hasMovedBack;
	[HideInInspector]
	public int numBumps;
	[HideInInspector]
	public int numGrabs;
	public float timeToDisplayEnd;
	
	[HideInInspector]
	public bool hasShownLeft;
	[HideInInspector]
	public bool hasShownLeft2;
	[HideInInspector]
	public bool hasShownMiddle;
	[HideInInspector]
	public bool hasShownRight;
	[HideInInspector]
	public bool hasShownEnd;
	
	private bool hasFadedEndOut;
	#endregion


	#region Ready Go
	private bool hasStartedReady;
	private bool hasDisplayedReady;
	private UILabel readyLabel;
	private TweenScale readyLabelScale;
	private TweenAlpha readyLabelAlpha;
	private BlinkBehavior readyLabelBlink;
	public float timeToDisplayReady;
	public float timeToDisplayGo;
	#endregion


	#region Markers
	private TutorialMarkerBehavior marker1;
	private TutorialMarkerBehavior marker2;
	#endregion
	
	
	private void Awake() {
		mInstance = this;
		
		// With every flag true and the component disabled, nothing runs until OnEnable clears the
		// flags.
		hasShownLeft = true;
		hasShownLeft2 = true;
		hasShownRight = true;
		hasShownMiddle = true;
		hasShownEnd = true;
		
		// Stays off until OnLevelWasLoaded enables it for a player who has not yet seen the
		// tutorial.
		enabled = false;
	}
	
	/// <summary>
	/// Lookups only succeed on the game screen, where the named UI objects exist. The game screen's
	/// start: the lives markers and the lane arrows are set up, then a new player gets the tutorial
	/// and one who has seen it the intro poros.
	/// </summary>
	private void OnLevelWasLoaded(int level) {
		if (level == Constants.instance.GAME_SCREEN_INDEX) {
			Init();
			LivesUIManager.instance.Init();
			ControlArrowManager.instance.enabled = true;
			if (hasSeenTutorial) {
				StartGame();
			} else {
				enabled = true;
			}
		}
	}
	private void Init() {
		mInstance = this;

		Transform rootTransform = GameObject.Find("Touch Control Panel").transform;
		
		#region Left tutorial
		{
			Transform leftPanelTransform = rootTransform.Find("control scheme pressing hemispheres: left panel");
		
			leftTutorialTransform = leftPanelTransform.Find("tutorial label");
			leftTutorial = leftTutorialTransform.GetComponent<TweenAlpha>();
			leftTutorialLabel = leftTutorialTransform.Find("text").GetComponent<UILabel>();
			leftThumb1 = leftPanelTransform.Find("thumb 1").GetComponent<TweenAlpha>();
			leftThumb2 = leftPanelTransform.Find("thumb 2").GetComponent<TweenAlpha>();
			leftThumb1Movement = leftPanelTransform.Find("thumb 1").GetComponent<TutorialLeftThumbBehavior>();
			leftThumb2Movement = leftPanelTransform.Find("thumb 2").GetComponent<TutorialLeftThumbBehavior>();
		
			Transform leftTutorialTransform2 = leftPanelTransform.Find("tutorial label 2");
			leftTutorial2 = leftTutorialTransform2.GetComponent<TweenAlpha>();
			leftTutorial2Label = leftTutorialTransform2.Find("text").GetComponent<UILabel>();
		}
		#endregion

		#region Middle tutorial
		{
			middleTutorialTransform = rootTransform.Find("middle tutorial panel");

			Transform middleLabelTransform = middleTutorialTransform.Find("tutorial label");
			middleTutorial = middleLabelTransform.GetComponent<TweenAlpha>();
			middleTutorialLabel = middleLabelTransform.Find("text").GetComponent<UILabel>();
		}
		#endregion

		#region Right tutorial
		{
			Transform rightPanelTransform = rootTransform.Find("right panel");
			
			rightHemisphere = rightPanelTransform.Find("right hemisphere").GetComponent<TweenAlpha>();
			rightThumb = rightPanelTransform.Find("thumb").GetComponent<TweenAlpha>();
			rightThumbMovement = rightPanelTransform.Find("thumb").GetComponent<TutorialRightThumbBehavior>();
			ripple = rightPanelTransform.Find("ripple").GetComponent<TweenAlpha>();
			rightTutorialTransform = rightPanelTransform.Find("tutorial label");
			rightTutorial = rightTutorialTransform.GetComponent<TweenAlpha>();
			rightTutorialLabel = rightTutorialTransform.Find("text").GetComponent<UILabel>();
		}
		#endregion

		#region End tutorial
		// The slash path reaches the label two levels down in one lookup.
		endTutorial = rootTransform.Find("end tutorial panel/tutorial label").GetComponent<TweenAlpha>();
		#endregion

		#region Ready Go!
		{
			GameObject readyGoLabel = GameObject.Find("ready go label");
			readyLabel = readyGoLabel.GetComponent<UILabel>();
			readyLabelScale = readyGoLabel.GetComponent<TweenScale>();
			readyLabelAlpha = readyGoLabel.GetComponent<TweenAlpha>();
			readyLabelBlink = readyGoLabel.GetComponent<BlinkBehavior>();
		}
		#endregion

		// setting text
		leftTutorialLabel.text = Localization.Get("tutorial movement mobile");
		rightTutorialLabel.text = Localization.Get("tutorial grab mobile");
		leftTutorialTransform.localPosition = new Vector3(0f, -12f, 0f);
		rightTutorialTransform.localPosition = new Vector3(0f, 150f, 0f);
		
		leftTutorial2Label.text = Localization.Get("tutorial movement mobile 2");
		middleTutorialLabel.text = Localization.Get("tutorial bump");
		
		// attaching callbacks
		middleTutorial.onFinished.Add(new EventDelegate(this, "OnMiddleFadeIn"));
		// Both callbacks are bound by method name, so OnMiddleFadeIn and OnEndFadeOut must keep
		// those names. The handlers check stage flags because the same tween finishes again when
		// it is played in reverse.
		endTutorial.onFinished.Add(new EventDelegate(this, "OnEndFadeOut"));
	}
	
	private void OnEnable() {
		// Init runs here only if its lookups have not been done yet, e.g. when the component is
		// enabled without a level load.
		if (middleTutorial == null) {
			Init();
		}
		
		// setting up tutorial state
		currentTime = 0f;
		hasMoved = false;
		hasMovedBack = false;
		numBumps = 0;
		numGrabs = 0;
		hasShownLeft = false;
		hasShownLeft2 = false;
		hasShownRight = false;
		hasShownMiddle = false;
		hasShownEnd = false;
		
		// setting up visuals
		rightHemisphere.ResetToBeginning();
		rightHemisphere.PlayForward();
		// The first marker appears at the player's x on lane 5, which is the lane SoftUpdate
		// watches for hasMoved.
		GameObject tutorialMarker1 = PrefabManager.instance.ObjectPool("tutorialMarker").Spawn(new Vector3(ChampionManager.instance.playerTransform.position.x, LaneManager.instance.lanes[5].transform.position.y, 0f), Quaternion.identity);
		marker1 = tutorialMarker1.GetComponent<TutorialMarkerBehavior>();
		// Toggling off and on makes the pooled marker run OnEnable again, even if it was left
		// enabled.
		marker1.enabled = false;
		marker1.enabled = true;
		
		leftTutorial.ResetToBeginning();
		leftTutorial.PlayForward();

		hasFadedEndOut = false;

		hasStartedReady = false;
		hasDisplayedReady = false;



		// disabling buttons while tutorial is going
		ControlsManager.canGrab = false;

		ControlArrowManager.instance.FadeArrowsIn(true);

		// The sequence advances only through the soft-pause dispatcher; OnDisable unhooks it, so
		// disabling the component halts the tutorial.
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}
	private void OnDisable() {
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
	}

	private void SoftUpdate(GameObject dispatcher) {
		currentTime += Time.deltaTime;
		// The player's moves: to the first marker's lane, then, once it is out, to the second's.
		int lane = LaneManager.instance.NearestLane(ChampionManager.instance.playerTransform.position.y);
		// hasMoved stays true once the player has been nearest lane 5. Lane 2 counts only after
		// the first stage, so passing through it earlier does not skip the second step.
		if (lane == 5) {
			hasMoved = true;
		} else if (lane == 2 && hasShownLeft) {
			hasMovedBack = true;
		}
		// Only the first unfinished stage is checked each frame, in order: left, left2, middle,
		// right, end, then Ready/Go.
		if (!hasShownLeft) {
			// With minimumTutorialTime 3, reaching lane 5 after 1 s ends the stage at 3 s, and
			// reaching it after 5 s ends it at 5 s.
			if (currentTime >= minimumTutorialTime && hasMoved) {
				hasShownLeft = true;
				currentTime = 0f;

				marker1.EndSelf();

				leftTutorial.PlayReverse();
				
				leftTutorial2.ResetToBeginning();
				leftTutorial2.PlayForward();
			
				// The second marker goes on lane 2, the lane that sets hasMovedBack.
				GameObject tutorialMarker2 = PrefabManager.instance.ObjectPool("tutorialMarker").Spawn(new Vector3(ChampionManager.instance.playerTransform.position.x, LaneManager.instance.lanes[2].transform.position.y, 0f), Quaternion.identity);
				marker2 = tutorialMarker2.GetComponent<TutorialMarkerBehavior>();
				marker2.enabled = false;
				marker2.enabled = true;
			}
		} else if (!hasShownLeft2) {
			if (currentTime >= minimumTutorialTime && hasMovedBack) {
				hasShownLeft2 = true;
				currentTime = 0f;

				rightHemisphere.PlayReverse();
				leftTutorial.PlayReverse();
				leftTutorial2.PlayReverse();
				marker2.EndSelf();

				// The lane arrows that OnEnable faded in are faded out once both movement steps
				// are done.
				ControlArrowManager.instance.FadeArrowsOut(true, false);

				middleTutorial.ResetToBeginning();
				middleTutorial.PlayForward();
			}
		} else if (!hasShownMiddle) {
			if (currentTime >= minimumTutorialTime && numBumps >= 2) {
				hasShownMiddle = true;
				currentTime = 0f;

				middleTutorial.PlayReverse();
				
				rightThumb.ResetToBeginning();
				rightThumb.PlayForward();
				rightThumbMovement.enabled = true;
				ripple.ResetToBeginning();
				ripple.PlayForward();
				rightTutorial.ResetToBeginning();
				rightTutorial.PlayForward();

				// Grabbing was blocked in OnEnable and is allowed again only from the grab stage
				// on.
				ControlsManager.canGrab = true;
			}
		} else if (!hasShownRight) {
			if (currentTime >= minimumTutorialTime && numGrabs >= 2) {
				hasShownRight = true;
				currentTime = 0f;

				rightThumb.PlayReverse();
				ripple.PlayReverse();
				rightTutorial.PlayReverse();

				endTutorial.ResetToBeginning();
				endTutorial.PlayForward();
			}
		} else if (!hasShownEnd) {
			// The end message ignores minimumTutorialTime and stays for timeToDisplayEnd seconds
			// before fading out.
			if (currentTime >= timeToDisplayEnd) {
				hasShownEnd = true;
				currentTime = 0f;
				
				endTutorial.PlayReverse();
			}
		} else if (hasFadedEndOut) {
			if (!hasStartedReady) {
				hasStartedReady = true;
				
				readyLabel.text = Localization.Get("ready text");
				readyLabel.fontSize = 96;
				readyLabelScale.ResetToBeginning();
				readyLabelScale.PlayForward();
				readyLabelAlpha.ResetToBeginning();
				readyLabelAlpha.PlayForward();
				readyLabelBlink.enabled = true;

				// The Ready timer starts from 0 on the same frame Ready appears, so the check
				// below waits the full timeToDisplayReady.
				currentTime = 0f;
			}
			if (!hasDisplayedReady) {
				if (currentTime >= timeToDisplayReady) {
					hasDisplayedReady = true;
					currentTime = 0f;
					
					readyLabelBlink.enabled = false;
					readyLabel.text = Localization.Get("go text");
					// Go replaces Ready at a larger size (96 to 128), and its timer restarts for
					// timeToDisplayGo.
					readyLabel.fontSize = 128;
				}
			} else {
				// end tutorial
				if (currentTime >= timeToDisplayGo) {
					readyLabelScale.PlayReverse();
					readyLabelAlpha.PlayReverse();

					// Disabling unhooks SoftUpdate, so this final branch runs once.
					enabled = false;

					hasSeenTutorial = true;

					// StartGame is invoked by name, so the method must keep that name.
					Invoke("StartGame", timeAfterTutorialToStart);
				}
			}
		}
	}


	void OnMiddleFadeIn() {
		// Acts only on the fade-in, because the fade-out is played after hasShownMiddle is already
		// true.
		if (!hasShownMiddle) {
			IntroSequencePoroBehavior.instance.MakePorosMoveNormally(4);
		}
	}
	void OnEndFadeOut() {
		// Acts only on the fade-out, because the fade-in finishes while hasShownEnd is still
		// false.
		if (hasShownEnd) {
			hasFadedEndOut = true;
		}
	}
	void StartGame() {
		// StartGame can run when no intro poro object exists, in which case it does nothing.
		if (IntroSequencePoroBehavior.instance != null) {
			IntroSequencePoroBehavior.instance.enabled = true;
		}
	}
}
