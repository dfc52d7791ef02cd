/*
 * Implements SocialGamingManager on Google Play. Initialize connects, and ProcessAuthentication
 * then loads achievements on success. If asked to, ProcessLoadedAchievements goes on to request
 * friend scores for the infinite-mode leaderboard. ProcessFriendScores hands the player's board
 * score to ProcessMyScore, which reconciles it with the local high score and raises the
 * friend-scores-finished event, either at once or after a score submit. The inherited
 * isDoneLoading and failedToLoad flags report load progress, and each result handler removes
 * itself when called, so each subscription serves one result.
 */
using UnityEngine;
using System;

public class BPRGooglePlayManager : SocialGamingManager {

	/// <summary>
	/// Hides the base Awake and registers this object as the shared SocialGamingManager instance.
	/// </summary>
	new void Awake(){
		SocialGamingManager.mInstance = this;
	}
	
	/// <summary>
	/// Always true here, so the availability checks below come down to the connection state.
	/// </summary>
	public override bool IsAvailable (){
		return true;
	}
	
	public override bool IsUserAuthenticated (){
		if(IsAvailable()){
			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
				return true;
			}else{
				return false;
			}
		}else{
			return false;
		}
	}
	
	public override void Initialize (){
		if(IsAvailable() && !IsUserAuthenticated()){
			isDoneLoading = false;
			failedToLoad = false;
			// Removed first, so a repeated Initialize keeps one subscription.
			GooglePlayConnection.ActionConnectionResultReceived -= ProcessAuthentication;
			GooglePlayConnection.ActionConnectionResultReceived += ProcessAuthentication;
			GooglePlayConnection.instance.connect();
		}else{
			failedToLoad = true;
			isDoneLoading = true;
		}
	}
	
	/// <summary>
	/// Success continues into LoadAchievements, which resets both flags again before loading.
	/// </summary>
	private void ProcessAuthentication(GooglePlayConnectionResult result){
		if(result.IsSuccess){
			LoadAchievements();
		}else{
			failedToLoad = true;
			isDoneLoading = true;
		}
	}
	
	/// <summary>
	/// setUpScores decides whether a successful load goes on to request friend scores.
	/// </summary>
	public override void LoadAchievements(bool setUpScores = true){
		if(IsAvailable() && IsUserAuthenticated()){
			shouldLoadFriendScores = setUpScores;
			isDoneLoading = false;
			failedToLoad = false;
			GooglePlayManager.ActionAchievementsLoaded += ProcessLoadedAchievements;
			GooglePlayManager.instance.loadAchievements();
		}else{
			isDoneLoading = true;
			failedToLoad = true;
		}
	}
	
	private void ProcessLoadedAchievements(GooglePlayResult result){
		// An empty achievement list counts as a failed load even when the request itself
		// succeeded.
		GooglePlayManager.ActionAchievementsLoaded -= ProcessLoadedAchievements;
		if(result.isSuccess){
			if(GooglePlayManager.instance.achievements.Keys.Count == 0){
				failedToLoad = true;
				isDoneLoading = true;
			}else{
				if(shouldLoadFriendScores){
					SetUpFriendScores(Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX);
				}
				isDoneLoading = true;
				failedToLoad = false;
			}
		}else{
			failedToLoad = true;
			isDoneLoading = true;
		}
	}
	
	/// <summary>
	/// Requests up to 25 all-time friend scores centred on the player; when not connected nothing
	/// is requested and no finished event is raised.
	/// </summary>
	public override void SetUpFriendScores(int l_leaderBoardID){
		if(IsAvailable() && IsUserAuthenticated()){
			GooglePlayManager.ActionScoreRequestReceived += ProcessFriendScores;
			GooglePlayManager.instance.LoadPlayerCenteredScores(leaderboardNames[l_leaderBoardID], GPBoardTimeSpan.ALL_TIME, GPCollectionType.FRIENDS, 25);
		}
	}
	
	private void ProcessFriendScores(GooglePlayResult result){
		GooglePlayManager.ActionScoreRequestReceived -= ProcessFriendScores;
		if(result.isSuccess){
			// Always reads the infinite-mode board, whichever index the request used.
			GPLeaderBoard board = GooglePlayManager.instance.GetLeaderBoard(leaderboardNames[Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX]);
			GPBoardTimeSpan timespan = GPBoardTimeSpan.ALL_TIME;
			GPCollectionType collection = GPCollectionType.FRIENDS;
			
			ProcessMyScore(board.GetCurrentPlayerScore(timespan, collection), Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX);
		}else{
			CallOnFriendScoresFinishedEvent(false);
		}
	}

	/// <summary>
	/// Example: local high score 500 against a board score of 300 submits 500 and waits for the
	/// submit result; a board score of 800 raises the local high score to 800 and finishes at once
	/// with success.
	/// </summary>
	public void ProcessMyScore(GPScore score, int l_leaderboardID){
		if(l_leaderboardID == Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX){
			bool shouldWeWait = false;
			if(score == null){
				if(PoroManager.instance.highScore > 0){
					shouldWeWait = true;
					GooglePlayManager.ActionScoreSubmited += this.OnFinishedProcessingMyScore;
					ReportScore(PoroManager.instance.highScore, l_leaderboardID);
				}
			}else{
				int playerScore = Convert.ToInt32(score.score);
				if(PoroManager.instance.highScore > playerScore){
					shouldWeWait = true;
					GooglePlayManager.ActionScoreSubmited += this.OnFinishedProcessingMyScore;
					ReportScore(PoroManager.instance.highScore, l_leaderboardID);
				}else if(score.score > PoroManager.instance.highScore){
					PoroManager.instance.highScore = playerScore;
				}
			}
			
			// When a submit was started, OnFinishedProcessingMyScore raises the finished event
			// later.
			if(!shouldWeWait){
				CallOnFriendScoresFinishedEvent(true);
			}
		}else{
			CallOnFriendScoresFinishedEvent(false);
		}
	}
	
	private void OnFinishedProcessingMyScore(GooglePlayResult result){
		GooglePlayManager.ActionScoreSubmited -= this.OnFinishedProcessingMyScore;
		CallOnFriendScoresFinishedEvent(result.isSuccess);
	}
	
	public override void ShowLeaderboardUI(){
		if(IsAvailable() && IsUserAuthenticated()){
			GooglePlayManager.instance.ShowLeaderBoardsUI();
		}
	}
	
	public override void ShowAchievementUI(){
		if(IsAvailable() && IsUserAuthenticated()){
			GooglePlayManager.instance.ShowAchievementsUI();
		}
	}
	
	/// <summary>
	/// Example: an incremental achievement at 3 of 10 steps plus 22 gives 30 + 22 = 52, and the
	/// ceiling caps at 100. A standard achievement is always reported as 100, and an unknown ID
	/// passes percentageToAdd through unchanged.
	/// </summary>
	public override bool AddAchievementProgress(string achievementID, float percentageToAdd, bool reloadAchievements = true){
		GPAchievement cheevo = GetAchievement(achievementID);
		
		if(cheevo != null){
			float totalPercentage = 0f;
			if(cheevo.type == GPAchievementType.TYPE_STANDARD){
				totalPercentage = 100f;
			}else{
				totalPercentage = (float)(cheevo.currentSteps)/(float)(cheevo.totalSteps) * 100f + percentageToAdd;
				totalPercentage = Mathf.Min(Mathf.Ceil(totalPercentage), 100f);
			}
			
			return ReportAchievementProgress(achievementID, totalPercentage, reloadAchievements);
		}else{
			return ReportAchievementProgress(achievementID, percentageToAdd, reloadAchievements);
		}
	}
	
	/// <summary>
	/// Returns true when not connected or already complete; after a report is attempted it returns
	/// false.
	/// </summary>
	public override bool ReportAchievementProgress(string achievementID, float progressCompleted, bool reloadAchievements = true){
		if(IsAvailable() && IsUserAuthenticated()){
			if(!IsAchievementComplete(achievementID)){
				bool state = false; //Removing state variable because it doesn't see willing to acknowledge correctly in this instance
				GPAchievement cheevo = GetAchievement(achievementID);
				if(cheevo != null){
					if(cheevo.type == GPAchievementType.TYPE_STANDARD){
						if(progressCompleted >= 100f){
							GooglePlayManager.instance.UnlockAchievementById(achievementID);
						}
					}else{
						// Example: 52 percent of 10 steps rounds to 5, so an achievement at 3
						// steps is incremented by 2.
						int currentStateInSteps = Mathf.RoundToInt( ( progressCompleted / 100f ) * ( cheevo.totalSteps ) );
						int stepsToIncrementBy = currentStateInSteps - cheevo.currentSteps;
						
						GooglePlayManager.instance.IncrementAchievementById(achievementID, stepsToIncrementBy);					
					}
				}
				return state;
			}else{
				return true;
			}
		}else{
			return true;
		}
	}
	
	/// <summary>
	/// Indexes past the end of leaderboardNames are ignored; OnScoreReported only removes itself.
	/// </summary>
	public override void ReportScore(long l_scoreToReport, int l_leaderboardIndex){
		if(IsAvailable() && IsUserAuthenticated() && l_leaderboardIndex < leaderboardNames.Length){
			GooglePlayManager.ActionScoreSubmited += this.OnScoreReported;
			GooglePlayManager.instance.SubmitScoreById(leaderboardNames[l_leaderboardIndex], l_scoreToReport);
		}
	}
	
	private void OnScoreReported(GooglePlayResult result){
		GooglePlayManager.ActionScoreSubmited -= this.OnScoreReported;
	}
	
	public override bool IsAchievementComplete(string achievementID){
		GPAchievement cheevo = GetAchievement(achievementID);
		if(cheevo != null){
			return cheevo.state == GPAchievementState.STATE_UNLOCKED;
		}
		return false;
	}
	
	/// <summary>
	/// Standard achievements give 0 or 100; incremental ones give steps as a percentage, so 3 of 10
	/// gives 30.
	/// </summary>
	public override float GetAchievementProgress(string achievementID){
		GPAchievement cheevo = GetAchievement(achievementID);
		if(cheevo != null){
			if(cheevo.type == GPAchievementType.TYPE_STANDARD){
				if(cheevo.state == GPAchievementState.STATE_UNLOCKED){
					return 100f;
				}else{
					return 0f;
				}
			}else{
				return (float)cheevo.currentSteps/(float)cheevo.totalSteps * 100f;
			}
		}
		return 0f;
	}
	
	/// <summary>
	/// Returns null when achievements are not loaded or the ID is unknown, and callers treat null
	/// as not found.
	/// </summary>
	public override GPAchievement GetAchievement(string achievementID){
		if(GooglePlayManager.instance.achievements != null){
			if(GooglePlayManager.instance.achievements.ContainsKey(achievementID)){
				return GooglePlayManager.instance.achievements[achievementID];
			}
		}
		return null;
	}
}
