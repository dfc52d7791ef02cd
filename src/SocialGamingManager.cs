/*
 * Base class for leaderboard and achievement services. Its virtual members do nothing here:
 * availability and authentication report false, queries return false, 0 or null, and Initialize
 * immediately reports a finished but failed load. Subclasses override the members they support and
 * raise OnFriendScoresFinished through CallOnFriendScoresFinishedEvent.
 */
using UnityEngine;

public class SocialGamingManager : MonoBehaviour 
{
	public delegate void EventHandler(bool success);
	public event EventHandler OnFriendScoresFinished;

    /// <summary>
    /// Assigned in Awake, so whichever manager the game creates becomes the shared instance.
    /// </summary>
    protected static SocialGamingManager mInstance = null;

	// Enabling leaderboard support
	public string[] leaderboardNames;
	/// <summary>
	/// Initialize in this class sets both flags to true, so a caller polling isDoneLoading stops
	/// waiting and then sees failedToLoad.
	/// </summary>
	public bool isDoneLoading = false;
	public bool failedToLoad = false;

	protected bool shouldLoadFriendScores = false;

	public static SocialGamingManager instance
    {
		get
        {
            return mInstance;
        }
    }

	protected void Awake()
	{
		mInstance = this;
	}

	public virtual bool IsAvailable()
	{
		return false;
	}

	public virtual bool IsUserAuthenticated()
	{
		return false;
	}

	public virtual void Initialize()
	{
		this.isDoneLoading = true;
		this.failedToLoad = true;
	}

	public virtual void LoadAchievements(bool setUpScores = true)
	{
		return;
	}

	public virtual void SetUpFriendScores(int l_leaderBoardID)
	{
		return;
	}

	public virtual void ShowLeaderboardUI()
	{
		return;
	}

	public virtual void ShowAchievementUI()
	{
		return;
	}

	public virtual bool AddAchievementProgress(string achievementID, float percentageToAdd, bool reloadAchievements = true)
	{
		return false;
	}

	public virtual bool ReportAchievementProgress(string achievementID, float progressCompleted, bool reloadAchievements = true)
	{
		return false;
	}

	public virtual void ReportScore(long l_scoreToReport, int l_leaderboardIndex)
	{
		return;
	}

	public virtual bool IsAchievementComplete(string achievementID)
	{
		return false;
	}

	public virtual float GetAchievementProgress(string achievementID)
	{
		return 0f;
	}

	public virtual GPAchievement GetAchievement(string achievementID)
	{
		return null;
	}

	public virtual void RegisterAchievement(string achievementID)
	{

	}

	public virtual void ResetAchievements()
	{

	}

	/// <summary>
	/// An event can only be invoked by the class that declares it, so subclasses go through this
	/// helper. With no subscribers it does nothing.
	/// </summary>
	protected void CallOnFriendScoresFinishedEvent(bool success)
	{
		if (this.OnFriendScoresFinished != null) 
		{
			this.OnFriendScoresFinished(success);
		}
	}
}
