/*
 * Drives the preloader progress bar while assets load and social data syncs, then switches to the
 * title screen. Progress is split into numSteps equal slices: 3, or 5 when social gaming is
 * available. The first two slices follow the prefab and sound load percentages. Achievements are
 * then pushed up one per frame and pulled back one per frame. The last slice follows the async
 * level load once the scene change starts.
 */
using UnityEngine;

using System.Collections.Generic;

public class PreloaderCheckToLoadGameBehavior : MonoBehaviour {

	public float minDisplayTime;

	ScreenTransitionManager transitionManager;

	float currentTime, actualValue, startTweenTime, startValue;

	bool hasStartedSocialGaming, hasSyncedSaveData, hasStartedSceneChange;
	
	AsyncOperation levelLoad;

	bool hasSyncedScores;

	List<BPRAchievement> localAchievements;

	bool hasParsedLocalAchievements;

	int numLocalAchievementsDone, numSocialAchievementsDone;

	bool cannotContinueWithSocial;
	
	void OnEnable() {
		currentTime = startTweenTime = startValue = 0;
		
		transitionManager = ScreenManager.instance.transitionManager;
		
		hasStartedSocialGaming = hasSyncedSaveData = hasStartedSceneChange = false;

		localAchievements = null;
	}
	
	void Update() {
		// The achievement list is read again every frame from AchievementsManager.
		localAchievements = AchievementsManager.achievements;

		float numSteps = 3f;
		if(SocialGamingManager.instance.IsAvailable()) {
			numSteps += 2;
		}

		if(!hasStartedSceneChange) {
			currentTime += Time.deltaTime;
			
			// Each loader fills at most one slice. With 3 steps, prefabs at 1.0 and sounds at 0.5
			// give 0.333 + 0.167 = 0.50.
			actualValue = (PrefabManager.instance.PercentageLoaded() * (1 / numSteps)) +
				(BPRSoundManager.instance.PercentageLoaded() * (1 / numSteps));
			
			actualValue = actualValue.Round(2);
			
			if(transitionManager.progress < actualValue) {
				// startTweenTime of 0 means no tween is running; the current progress becomes the
				// tween's start.
				if(startTweenTime == 0) {
					startTweenTime = currentTime;
					startValue = transitionManager.progress;
				}
				
				// The divisor makes the bar move one unit of progress per second. Going from 0 to
				// 0.5 takes 0.5 seconds, and Lerp clamps the end.
				transitionManager.progress = Mathf.Lerp(startValue, actualValue, (currentTime - startTweenTime) / (actualValue - startValue));
			}
			else {
				startTweenTime = 0;
				startValue = 0;
			}
			
			// The score callback is subscribed once per enable and resets the sync flags.
			if(!hasStartedSocialGaming) {
				SocialGamingManager.instance.OnFriendScoresFinished += SetSyncedScoresTrue;
				hasSyncedScores = false;
				hasStartedSocialGaming = true;
				cannotContinueWithSocial = false;
			}
			
			// Waits until both load slices are done (2/5 rounds to 0.4, 2/3 to 0.667), the minimum
			// display time has passed, and social loading has finished.
			if(transitionManager.progress >= ((2f / numSteps).Round(3)) && currentTime >= minDisplayTime && SocialGamingManager.instance.isDoneLoading) {
				if(!SocialGamingManager.instance.failedToLoad && !hasSyncedSaveData && !cannotContinueWithSocial) {
					if(hasSyncedScores || cannotContinueWithSocial) {
						bool continueSync = true;

						if(!hasParsedLocalAchievements) {
							Debug.Log("********************Local achievement " + numLocalAchievementsDone + "********************");

							// One local achievement is handled per frame. Its progress is reported
							// only when it is ahead of the server's.
							BPRAchievement localAchievement = localAchievements[numLocalAchievementsDone];

							if(SocialGamingManager.instance.GetAchievementProgress(localAchievement.socialGamingID) < localAchievement.getProgress()) {
								SocialGamingManager.instance.ReportAchievementProgress(localAchievement.socialGamingID, localAchievement.getProgress(), false);
							}

							transitionManager.progress = (2f / numSteps) + ((float)numLocalAchievementsDone / (float)localAchievements.Count) * (1f / numSteps);

							numLocalAchievementsDone++;
							if(numLocalAchievementsDone >= localAchievements.Count) {
								hasParsedLocalAchievements = true;

								numSocialAchievementsDone = 0;

								// Reloads server achievements before the pull phase reads their
								// completion state.
								SocialGamingManager.instance.LoadAchievements(false);

								transitionManager.progress = (3f / numSteps);
							}
						}
						else if(continueSync) {
							string achievementID = string.Empty;
							// IDs not in the Google Play achievement table are passed on as an
							// empty string.
							if(SA_Singleton<GooglePlayManager>.instance.achievements.ContainsKey(localAchievements[numSocialAchievementsDone].socialGamingID)) {
								achievementID = localAchievements[numSocialAchievementsDone].socialGamingID;
							}

							int total = localAchievements.Count;
							
							if(SocialGamingManager.instance.IsAchievementComplete(achievementID)) {
								BPRAchievement localAchievement = AchievementsManager.AchievementForID(achievementID);
								if(localAchievement != null) {
									// Only marks achievements that the server reports complete and
									// that are not already complete locally.
									if(!localAchievement.completed) {
										AchievementsManager.MarkAchievementCompleted(localAchievement, false);
									}
								}
							}
							
							// Server sync fills step four, counting over the local achievements.
							transitionManager.progress = (3f / numSteps) + ((float)numSocialAchievementsDone / (float)total) * (1f / numSteps);

							numSocialAchievementsDone++;
							if(numSocialAchievementsDone >= total) {
								hasSyncedSaveData = true;
								
								// Saved once, after every local achievement has been checked.
								AchievementsManager.SaveAchievements();
								
								transitionManager.progress = (4f / numSteps);
							}
							else {
								Debug.Log(numSocialAchievementsDone + " done, " + total + " total");
							}
						}
					}
				}
				else {
					// Reached when social loading failed, when the score sync failed, or once the
					// save data has synced. The scene change starts only once, because
					// hasStartedSceneChange is set.
					hasStartedSceneChange = true;
					transitionManager.progress = (numSteps - 1) / numSteps;
					ScreenManager.instance.ChangeScreen(Constants.instance.TITLE_SCREEN_INDEX, true, true);
				}
			}
		}
		else {
			levelLoad = transitionManager.levelLoad;
			
			if(levelLoad != null) {
				// The last slice follows the async load; with 5 steps, load progress 0.5 gives 0.8
				// + 0.1 = 0.9.
				transitionManager.progress = (((numSteps - 1) / numSteps) + ((1f / numSteps) * levelLoad.progress));
			}
		}
	}

	/// <summary>
	/// On success, resets the achievement counters so the push phase starts at index 0. On failure,
	/// marks social as failed so the next gated frame goes straight to the scene change.
	/// </summary>
	void SetSyncedScoresTrue(bool success) {
		Debug.Log("********************Done Syncing Scores! " + success + "********************");
		SocialGamingManager.instance.OnFriendScoresFinished -= SetSyncedScoresTrue;
		if(success) {
			hasSyncedScores = true;
			hasParsedLocalAchievements = false;
			numLocalAchievementsDone = 0;
			cannotContinueWithSocial = false;
		}
		else {
			SocialGamingManager.instance.failedToLoad = true;
			cannotContinueWithSocial = true;
		}
	}
}
