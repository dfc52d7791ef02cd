// Stand-in for the Google Play services plug-in (a sign-in and game service): one account held in memory (achievements, player, friends, leaderboard scores) as a test's own call gives it; UI calls show nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GPAchievementType { TYPE_STANDARD, TYPE_INCREMENTAL }
public enum GPAchievementState { STATE_REVEALED, STATE_UNLOCKED }
public enum GPBoardTimeSpan { ALL_TIME }
public enum GPCollectionType { FRIENDS }

public class GooglePlayResult {
	internal GooglePlayResult(bool l_success){ isSuccess = l_success; }
	public bool isSuccess { get; private set; }
}

/// <summary>An achievement: standard when totalSteps is 0, else incremental.</summary>
public class GPAchievement {
	public GPAchievement(int l_totalSteps = 0){
		totalSteps = l_totalSteps;
		type = l_totalSteps > 0 ? GPAchievementType.TYPE_INCREMENTAL : GPAchievementType.TYPE_STANDARD;
	}
	public GPAchievementType type { get; private set; }
	public int totalSteps { get; private set; }
	public GPAchievementState state { get; set; }
	public int currentSteps { get; set; }
}

public class GooglePlayerTemplate {
	public GooglePlayerTemplate(string l_playerId, string l_name){ playerId = l_playerId; name = l_name; }
	public string playerId { get; private set; }
	public string name { get; private set; }
}

public class GPScore {
	internal GPScore(string l_playerId, long l_score, int l_rank){ playerId = l_playerId; score = l_score; rank = l_rank; }
	public string playerId { get; private set; }
	public long score { get; private set; }
	public int rank { get; private set; }
}

public class GPScoreCollection {
	public readonly Dictionary<int, GPScore> AllTimeScores = new Dictionary<int, GPScore>();
}

/// <summary>A board as last loaded: rank -> score of the player and friends.</summary>
public class GPLeaderBoard {
	public readonly GPScoreCollection SocsialCollection = new GPScoreCollection();
	internal string playerId;
	internal int maxResults;

	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection){
		return SocsialCollection.AllTimeScores.Values.FirstOrDefault(s => s.playerId == playerId);
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	public static event Action<GooglePlayResult> ActionAchievementsLoaded;
	public static event Action<GooglePlayResult> ActionScoreRequestReceived;
	public static event Action<GooglePlayResult> ActionScoreSubmited;

	static GooglePlayManager(){
		Engine.onReset += () => { ActionAchievementsLoaded = null; ActionScoreRequestReceived = null; ActionScoreSubmited = null; };
	}

	// The account, given by a test's own call.
	public readonly Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();
	public GooglePlayerTemplate player { get; set; }
	public readonly List<GooglePlayerTemplate> friends = new List<GooglePlayerTemplate>();
	private Dictionary<string, Dictionary<string, long>> scores = new Dictionary<string, Dictionary<string, long>>();
	private Dictionary<string, GPLeaderBoard> boards = new Dictionary<string, GPLeaderBoard>();

	/// <summary>Sets a player's score on a board, as the account holds it.</summary>
	public void SetScore(string leaderboardId, string playerId, long score){
		Scores(leaderboardId)[playerId] = score;
	}

	private Dictionary<string, long> Scores(string leaderboardId){
		if(!scores.ContainsKey(leaderboardId)) scores[leaderboardId] = new Dictionary<string, long>();
		return scores[leaderboardId];
	}

	private static bool connected { get { return GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED; } }

	public void loadAchievements(){
		if(ActionAchievementsLoaded != null) ActionAchievementsLoaded(new GooglePlayResult(connected));
	}

	public void UnlockAchievementById(string achievementId){
		GPAchievement a;
		if(connected && achievements.TryGetValue(achievementId, out a)) a.state = GPAchievementState.STATE_UNLOCKED;
	}

	/// <summary>Adds steps to an incremental achievement (a count that is not positive changes nothing); it unlocks at totalSteps.</summary>
	public void IncrementAchievementById(string achievementId, int numsteps){
		GPAchievement a;
		if(!connected || numsteps <= 0 || !achievements.TryGetValue(achievementId, out a)) return;
		a.currentSteps = Math.Min(a.currentSteps + numsteps, a.totalSteps);
		if(a.currentSteps == a.totalSteps) a.state = GPAchievementState.STATE_UNLOCKED;
	}

	/// <summary>Keeps the player's best score on the board (and in the loaded board) and reports the result.</summary>
	public void SubmitScoreById(string leaderboardId, long score){
		bool ok = connected && player != null;
		if(ok){
			long best;
			if(!Scores(leaderboardId).TryGetValue(player.playerId, out best) || score > best) Scores(leaderboardId)[player.playerId] = score;
			if(boards.ContainsKey(leaderboardId)) Rank(leaderboardId, boards[leaderboardId].maxResults);
		}
		if(ActionScoreSubmited != null) ActionScoreSubmited(new GooglePlayResult(ok));
	}

	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection, int maxResults){
		bool ok = connected && player != null;
		if(ok) Rank(leaderboardId, maxResults);
		if(ActionScoreRequestReceived != null) ActionScoreRequestReceived(new GooglePlayResult(ok));
	}

	/// <summary>
	/// Ranks the scores of the player and friends, highest first (rank 1 is the best), and keeps up to
	/// maxResults of them around the player in the board.
	/// </summary>
	private void Rank(string leaderboardId, int maxResults){
		Dictionary<string, long> board = Scores(leaderboardId);
		List<string> ids = new List<string> { player.playerId };
		ids.AddRange(friends.Select(f => f.playerId));
		List<GPScore> ranked = ids.Distinct().Where(board.ContainsKey).OrderByDescending(id => board[id])
			.Select((id, i) => new GPScore(id, board[id], i + 1)).ToList();
		int me = ranked.FindIndex(s => s.playerId == player.playerId);
		int start = Math.Max(0, Math.Min(me - maxResults / 2, ranked.Count - maxResults));
		if(!boards.ContainsKey(leaderboardId)) boards[leaderboardId] = new GPLeaderBoard();
		GPLeaderBoard lb = boards[leaderboardId];
		lb.playerId = player.playerId;
		lb.maxResults = maxResults;
		lb.SocsialCollection.AllTimeScores.Clear();
		foreach(GPScore s in ranked.Skip(start).Take(maxResults)) lb.SocsialCollection.AllTimeScores[s.rank] = s;
	}

	/// <summary>The board as last loaded, or null before it is loaded.</summary>
	public GPLeaderBoard GetLeaderBoard(string leaderboardId){
		GPLeaderBoard lb;
		return boards.TryGetValue(leaderboardId, out lb) ? lb : null;
	}

	public GooglePlayerTemplate GetPlayerById(string playerId){
		if(player != null && player.playerId == playerId) return player;
		return friends.Find(f => f.playerId == playerId);
	}

	public void ShowLeaderBoardsUI(){}
	public void ShowAchievementsUI(){}
}
