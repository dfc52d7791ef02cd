/*
 * Drives the row of life markers and the guardian angel burst effect. Each marker has an outline
 * child for an empty slot and a fill child for a full one, and markers beyond maxLives are
 * inactive. Init matches the row to HealthManager's lives. UpdateUI then applies each gained or
 * lost life one at a time, picking slots through IndexToLoseLife and IndexToRestoreLife. It grows
 * the row with AddLife when HealthManager holds more lives than there are slots, up to
 * Constants.MAX_LIVES. PlayGuardianAngelSequence shows the burst mesh, plays its clip and emits
 * particles, and the mesh is hidden again when the clip completes.
 */
using UnityEngine;

public class LivesUIManager : MonoBehaviour 
{
    private static LivesUIManager mInstance;

    public GameObject[]     markers;
    /// <summary>
    /// Count of active marker slots, set by Init and raised by AddLife.
    /// </summary>
    public int              maxLives;

    private MeshRenderer    guardianAngelBurstMesh;
    private tk2dSpriteAnimator       guardianAngelBurstAnimator;

    private ParticleSystem  glitterParticles;
    private ParticleSystem  heartParticles;

    public static LivesUIManager instance
    {
        get
        {
            return mInstance;
        }
    }

    private void Awake()
    {
        mInstance   = this;

        // The guardian angel objects are found by name under this object's parent.
        Transform   baseTransform                   = transform.parent.Find("guardian angel unit");
        Transform   guardianAngelBurstTransform     = baseTransform.Find("burst");

        guardianAngelBurstMesh      = guardianAngelBurstTransform.GetComponent<MeshRenderer>();
        guardianAngelBurstAnimator  = guardianAngelBurstTransform.GetComponent<tk2dSpriteAnimator>();

        glitterParticles            = baseTransform.Find("glitter particles").GetComponent<ParticleSystem>();
        heartParticles              = baseTransform.Find("heart particles").GetComponent<ParticleSystem>();
    }

    public void Init()
    {
        // Hides every marker's outline and deactivates markers at or beyond the current lives. For
        // example, 2 lives with 5 markers leaves only markers 0 and 1 active.
        for (int index = 0; index < markers.Length; ++index)
        {
            markers[index].transform.FindChild("outline").gameObject.SetActive(false);

            if (index >= HealthManager.instance.lives)
            {
                markers[index].SetActive(false);
            }
        }

        maxLives    = HealthManager.instance.lives;
    }

    public int IndexToLoseLife()
    {
        // Scans from the rightmost slot for the last active full marker. For example, maxLives 3
        // with markers 0 and 1 full and marker 2 empty returns 1. Returns 0 when no full marker is
        // found.
        for (int index = maxLives - 1; index >= 0; --index)
        {
            if (markers[index].activeSelf)
            {
                GameObject outline  = markers[index].transform.Find("outline").gameObject;

                if (outline.activeSelf == false)
                {
                    return index;
                }
            }
        }

        return 0;
    }

    public int IndexToRestoreLife(bool addNewLife = true)
    {
        // When a new slot can be added, the index just past the current row is returned.
        if ((maxLives < Constants.instance.MAX_LIVES) && (HealthManager.instance.lives > maxLives) && addNewLife)
        {
            return maxLives;
        }

        // Otherwise the leftmost empty marker is chosen. If no marker is empty, the last index
        // allowed by MAX_LIVES is returned.
        for (int index = 0; index < markers.Length; ++index)
        {
            GameObject  outline = markers[index].transform.Find("outline").gameObject;

            if (outline.activeSelf)
            {
                return index;
            }
        }

        return Constants.instance.MAX_LIVES - 1;
    }

    public void UpdateUI(int relativeValue, bool addNewLife = true, bool shakeOnPositive = false)
    {
        // Applies one life per iteration, so relativeValue 2 runs the gain path twice and 0 does
        // nothing.
        for (int index = 0; index < Mathf.Abs(relativeValue); ++index)
        {
            if (relativeValue > 0)
            {
                if (maxLives < Constants.instance.MAX_LIVES && HealthManager.instance.lives > maxLives && addNewLife)
                {
                    AddLife(shakeOnPositive);

                    // AddLife only activates the new slot. Here every active marker is set again
                    // from the left: the first lives markers are full and the rest empty.
                    int activeIndex     = 0;
                    for (int j = 0; j < markers.Length; j++)
                    {
                        if (markers[j].activeSelf)
                        {
                            if (activeIndex < HealthManager.instance.lives)
                            {
                                SetMarkerFull(markers[j].transform, true);
                                activeIndex++;
                            }
                            else
                            {
                                SetMarkerFull(markers[j].transform, false);
                            }
                        }
                    }
                }
                else
                {
                    RestoreLife(addNewLife, shakeOnPositive);
                }
                
                // Queued once per life gained, whichever branch ran.
                EventManager.instance.QueueEvent(new LifeCollectedEvent());
            }
            else if (relativeValue < 0)
            {
                LoseLife();
            }
        }
    }

    private void LoseLife()
    {
        int decrementMarkerIndex    = IndexToLoseLife();

        SetMarkerFull(markers[decrementMarkerIndex].transform, false);

        ShakeForTimeBehavior    shakeTimer  = markers[decrementMarkerIndex].GetComponent<ShakeForTimeBehavior>();
        shakeTimer.enabled = true;

        // Emptying the first slot when no lives are left calls TweenUIBar(true).
        if (decrementMarkerIndex <= 0 && HealthManager.instance.lives <= 0)
        {
            UIVisibilityManager.instance.TweenUIBar(true);
        }
    }

    private void RestoreLife(bool addNewLife = true, bool shakeOnPositive = false)
    {
        int incrementMarkerIndex    = IndexToRestoreLife(addNewLife);

        SetMarkerFull(markers[incrementMarkerIndex].transform, true);

        ShakeForTimeBehavior    shakeTimer  = markers[incrementMarkerIndex].GetComponent<ShakeForTimeBehavior>();
        // Shakes only when the caller asks for it, while LoseLife always shakes.
        shakeTimer.enabled  = shakeOnPositive;
    }

    private void AddLife(bool shakeOnPositive = false)
    {
        // Only called from UpdateUI after the same growth check passed, so this returns maxLives.
        int incrementMarkerIndex    = IndexToRestoreLife();
        markers[incrementMarkerIndex].SetActive(true);

        ShakeForTimeBehavior    shakeTimer  = markers[incrementMarkerIndex].GetComponent<ShakeForTimeBehavior>();
        shakeTimer.enabled  = shakeOnPositive;

        ++maxLives;
    }

    private void SetMarkerFull(Transform marker, bool full)
    {
        // Outline and fill are always set opposite to each other, so an active outline marks an
        // empty slot.
        marker.Find("outline").gameObject.SetActive(!full);
        marker.Find("fill").gameObject.SetActive(full);
    }


    //////////////////////////////////////////////
    //GUARDIAN ANGEL METHODS

    // Player used Guardian Angel powerup, should play clear-out sequence
    public void PlayGuardianAngelSequence()
    {
        // Show mesh renderer
        guardianAngelBurstMesh.enabled = true;

        // Play animation
        guardianAngelBurstAnimator.PlayFrom("guardian_angel_burst", 0f);
        // Unsubscribed again in OnBurstAnimationComplete.
        guardianAngelBurstAnimator.AnimationCompleted += OnBurstAnimationComplete;

        // Emit particles
        glitterParticles.Emit(25);
        heartParticles.Emit(25);
    }

    // Restore mesh renderer
    private void OnBurstAnimationComplete(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
    {
        guardianAngelBurstAnimator.AnimationCompleted -= OnBurstAnimationComplete;
        // The handler unsubscribes before checking the clip, so it detaches after the first
        // completed clip, whichever one it was.
        if (clip.name.Contains("guardian_angel_burst"))
        {
            guardianAngelBurstMesh.enabled = false;
        }
    }
}
