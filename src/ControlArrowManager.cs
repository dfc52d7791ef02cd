/*
 * Shows and hides the two on-screen control arrows by fading a pair of FadeInOrOutSpriteBehavior
 * components together. The component starts disabled, and once enabled it hooks SoftUpdate into
 * SoftPauseScript. SoftUpdate counts time while the player is free to steer and fades the arrows
 * in after they have stayed hidden long enough, or out after a countdown started by
 * StartFadeoutCountdown. isFading, currentTime and countdownToFadeOut are shared by the update
 * loop and the fade calls. OnFadeFinished, reached through the upper arrow's OnFinished event,
 * resets the first two. Fading out needs at least one singed victory unless the caller overrides
 * that check.
 */
using UnityEngine;

public class ControlArrowManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and read through instance, so the last component to wake is the one returned.
    /// </summary>
    private static ControlArrowManager mInstance;

    /// <summary>
    /// Seconds SoftUpdate must count before fading in (while the arrows are invisible) or fading
    /// out (while a countdown runs); the two fade times become the behaviors' timeToReachEndAlpha.
    /// </summary>
    public float        timeToShowOnNoInput;
    public float        timeToHideOnInput;
    public float        fadeInTime;
    public float        fadeOutTime;

    private FadeInOrOutSpriteBehavior   upperArrow;
    private FadeInOrOutSpriteBehavior   lowerArrow;

    private UISprite     upperArrowSprite;
    private UISprite     lowerArrowSprite;

    /// <summary>
    /// Set only when a fade-out starts and cleared by OnFadeFinished; while it is true SoftUpdate
    /// counts nothing.
    /// </summary>
    private bool        isFading        = false;
    private float       currentTime     = 0.0f;

    /// <summary>
    /// Set by StartFadeoutCountdown and cleared by EndFadeoutCountdown once the resulting fade-out
    /// finishes.
    /// </summary>
    private bool        countdownToFadeOut  = false;


    public static ControlArrowManager instance
    {
        get
        {
            return mInstance;
        }
    }

    //ensure that singleton instance is properly assigned
    void Awake()
    {
        mInstance = this;

        // The arrows are looked up by fixed child paths, so renaming either panel or arrow makes
        // Find return null here.
        Transform baseTransform     = transform;
        Transform upperArrowTransform   = baseTransform.Find("web panels/upper left panel/arrow");
        Transform lowerArrowTransform   = baseTransform.Find("web panels/lower left panel/arrow");

        upperArrow  = upperArrowTransform.GetComponent<FadeInOrOutSpriteBehavior>();
        lowerArrow  = lowerArrowTransform.GetComponent<FadeInOrOutSpriteBehavior>();

        upperArrowSprite    = upperArrowTransform.GetComponent<UISprite>();
        lowerArrowSprite    = lowerArrowTransform.GetComponent<UISprite>();

        // Starts disabled, so OnEnable and the SoftUpdate registration only run once another
        // script enables this component.
        enabled = false;
    }

    void OnEnable()
    {
        // Before the first singed victory the arrows are brought up as soon as the component is
        // enabled, and any fade already running is allowed to continue.
        if (StatisticsManager.numSingedVictories <= 0)
        {
            if (upperArrowSprite.color.a < 1.0f)
            {
                FadeArrowsIn(false);
            }
        }

        SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
    }

    // Remember to unregister from the singletons!
    void OnDisable()
    {
        SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
    }

    private void SoftUpdate(GameObject dispatcher)
    {
        if (isFading == false)
        {
            // Time is only counted when no lane is forced (forcedLane outside 1 to 5) and the
            // player can steer.
            if ((ControlsManager.forcedLane <= 0 || ControlsManager.forcedLane > 5) && ControlsManager.canControl)
            {
                bool spriteIsInvisible      = upperArrowSprite.color.a <= 0.0f;
                // Only the upper sprite's alpha decides which threshold applies.
                float targetTimeToBecomeVisible    = spriteIsInvisible ? timeToShowOnNoInput : timeToHideOnInput;

                // If the arrows are visible and no countdown is running, nothing happens and
                // currentTime does not grow.
                if (spriteIsInvisible || countdownToFadeOut)
                {
                    currentTime += Time.deltaTime;
                    // For example, with timeToShowOnNoInput at 3 and 0.02 s frames, the fade-in
                    // fires around the 150th counted frame. currentTime is not reset here; it is
                    // reset in OnFadeFinished or StartFadeoutCountdown.
                    if (currentTime >= targetTimeToBecomeVisible)
                    {
                        if (spriteIsInvisible)
                        {
                            FadeArrowsIn(true);
                        }
                        else
                        {
                            // No override is passed, so before the first singed victory a finished
                            // countdown fades nothing.
                            FadeArrowsOut(true, false);
                        }
                    }  
                }
            }
        }
    }

    /*
     * FadeArrowsIn & FadeArrowsOut parameters
     * - interruptCurrentFade
     * -- true if the current fade should be interrupted
     * - overrideInitialConditions
     * -- overrides the check to see if the singe victory count is positive for FadeArrowsOut
     */

    public void FadeArrowsIn(bool interruptCurrentFade = true)
    {
        // Clears the reverse flag that a fade-out may have set, so both behaviors play forward
        // again.
        upperArrow.playInReverse    = lowerArrow.playInReverse  = false;

        // When interrupting, both behaviors are disabled and each has ClearListener called before
        // the fade is set up again.
        if (interruptCurrentFade)
        {
            upperArrow.enabled   = lowerArrow.enabled    = false;
            upperArrow.ClearListener();
            lowerArrow.ClearListener();
        }

        /* setup fade time, enabled and listeners */
        upperArrow.timeToReachEndAlpha   = lowerArrow.timeToReachEndAlpha    = fadeInTime;
        upperArrow.enabled   = lowerArrow.enabled    = true;

        // Only the upper arrow reports completion; both behaviors were just given the same
        // duration.
        upperArrow.OnFinished   += OnFadeFinished;
    }

    public void FadeArrowsOut(bool interruptCurrentFade = true, bool overrideInitialConditions = false)
    {
        // Refuses to fade before the first singed victory unless overrideInitialConditions is
        // true.
        if (StatisticsManager.numSingedVictories > 0 || overrideInitialConditions)
        {
            Color col = upperArrowSprite.color;

            // Both arrows need some alpha. If either is already fully transparent nothing changes,
            // and isFading keeps its value.
            if (col.a != 0.0f)
            {
                Color colLower = lowerArrowSprite.color;

                if (colLower.a != 0.0f)
                {
                    //inform both sprites they will play the same animation in reverse
                    upperArrow.playInReverse    = lowerArrow.playInReverse  = true;

                    if (interruptCurrentFade)
                    {
                        upperArrow.enabled   = lowerArrow.enabled    = false;
                        upperArrow.ClearListener();
                        lowerArrow.ClearListener();
                    }

                    // Stops SoftUpdate from counting until OnFadeFinished runs.
                    isFading = true;

                    //setup fade time, enabled and listeners
                    upperArrow.timeToReachEndAlpha   = lowerArrow.timeToReachEndAlpha    = fadeOutTime;
                    upperArrow.enabled   = lowerArrow.enabled    = true;

                    upperArrow.OnFinished   += OnFadeFinished;

                    // A fade driven by a countdown also clears countdownToFadeOut when it ends.
                    if (countdownToFadeOut)
                    {
                        upperArrow.OnFinished   += EndFadeoutCountdown;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles the upper arrow's OnFinished for fades in either direction, and unsubscribes itself
    /// so it runs once per subscription.
    /// </summary>
    private void OnFadeFinished(GameObject e)
    {
        //unregister from the event
        upperArrow.OnFinished   -= OnFadeFinished;

        //inform the class the fading has finished
        isFading    = false;
        // Resetting here makes the next show or hide countdown start from zero.
        currentTime = 0.0f;
    }

    public void StartFadeoutCountdown()
    {
        // A countdown only starts once the arrows are fully opaque. A call made while a countdown
        // is already running leaves its elapsed time alone.
        if (upperArrowSprite.color.a >= 1.0f)
        {
            if (countdownToFadeOut == false)
            {
                countdownToFadeOut  = true;
                currentTime         = 0.0f;
            }
        }
        else
        {
            // While the arrows are not fully opaque, each call restarts the clock SoftUpdate uses
            // to fade them in, which delays their return.
            currentTime     = 0.0f;
        }
    }

    /// <summary>
    /// Subscribed by FadeArrowsOut when a countdown drove the fade; it unsubscribes itself and ends
    /// the countdown.
    /// </summary>
    public void EndFadeoutCountdown(GameObject e)
    {
        upperArrow.OnFinished   -= EndFadeoutCountdown;
        countdownToFadeOut  = false;
    }

    public void SetSprite(bool up, bool filled)
    {
        UISprite    sprite  = upperArrowSprite;

        if (up == false)
        {
            sprite          = lowerArrowSprite;
        }
        
        // For example, up and filled gives gamescreen-arrow-up-selected, and down and not filled
        // gives gamescreen-arrow-down-notselected.
        sprite.spriteName   = string.Format("gamescreen-arrow-{0}-{1}selected", up ? "up" : "down", filled ? string.Empty : "not");
    }
}
