/*
 * Fills a scrollable leaderboard grid with friend scores from Google Play. OnEnable starts one
 * request per scene and shows a spinner. OnScoresLoaded either reports failure or builds entries
 * in SetEntries, and PopulateGrid sorts them and creates one cell per entry. The local player is
 * tracked by the "THE PLAYER" name so that their row can be shown and re-localized.
 */
using UnityEngine;

using System.Collections.Generic;

public class PopulateLeaderboardWindowGridBehavior : MonoBehaviour {

	public GameObject leaderboardCellPrefab;

	public bool isResults;

	/// <summary>
	/// Stays null until a successful load, which is what stops OnEnable from requesting again.
	/// </summary>
	List<Entry> scores;

	UIWidget grid;

	Transform gridTransform;

	float cellHeight;

	Entry playerEntry;

	bool isLoading;

	Transform meCell;

	GameObject loadingSymbol, failureLabel, addFriends;

	UILabel addFriendsLabel;

	void Awake() {
		grid = GetComponent<UIWidget>();
		gridTransform = transform;
		cellHeight = 40;

		// The loading, failure and add-friends objects are siblings found two levels above the
		// grid.
		Transform window = transform.parent.parent;
		loadingSymbol = window.Find("loading symbol").gameObject;
		failureLabel = window.Find("failure label").gameObject;
		addFriends = window.Find("add friends").gameObject;
		addFriendsLabel = addFriends.transform.Find("text").GetComponent<UILabel>();

		loadingSymbol.SetActive(false);
		failureLabel.SetActive(false);
		addFriends.SetActive(false);
	}

	/// <summary>
	/// Clearing the cache on a scene load makes the next enable fetch fresh scores.
	/// </summary>
	void OnLevelWasLoaded(int level) {
		scores = null;
		isLoading = false;

		loadingSymbol.SetActive(false);
		failureLabel.SetActive(false);
		addFriends.SetActive(false);
	}

	void OnEnable() {
		// The handler is subscribed before the request so that a callback raised at once is not
		// missed.
		if(scores == null && !isLoading) {
			loadingSymbol.SetActive(true);
			failureLabel.SetActive(false);
			SocialGamingManager.instance.OnFriendScoresFinished += OnScoresLoaded;
			SocialGamingManager.instance.SetUpFriendScores(Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX);
			isLoading = true;
		}

		// Localized labels are refreshed on every enable, so a language change shows up without a
		// reload.
		if(meCell != null) {
			meCell.Find("name").GetComponent<UILabel>().text = Localization.Get("leaderboards me").ToUpper();
		}

		string gp = Localization.Get("leaderboards google play");
		addFriendsLabel.text = string.Format(Localization.Get("leaderboards add friends"), gp).ToUpper();
	}

	void OnScoresLoaded(bool success) {
		// Unsubscribing first means each request gets only one callback.
		SocialGamingManager.instance.OnFriendScoresFinished -= OnScoresLoaded;

		if(success) {
			failureLabel.SetActive(false);
			SetEntries();
		}
		else {
			// Clearing isLoading only on failure lets the next enable retry. On success, scores
			// becomes non-null, which stops further requests.
			isLoading = false;
			loadingSymbol.SetActive(false);
			failureLabel.SetActive(true);
			addFriends.SetActive(false);
		}
	}

	void SetEntries() {
		scores = new List<Entry>();
		
		GPLeaderBoard gpLeaderboard = SA_Singleton<GooglePlayManager>.instance.GetLeaderBoard(
			SocialGamingManager.instance.leaderboardNames[Constants.instance.INFINITE_MODE_LEADERBOARD_INDEX]);

		if(gpLeaderboard != null && gpLeaderboard.SocsialCollection != null) {
			Dictionary<int, GPScore> allTimeScores = gpLeaderboard.SocsialCollection.AllTimeScores;
			
			if(allTimeScores != null) {				
				foreach(KeyValuePair<int, GPScore> kvp in allTimeScores) {
					GPScore score = kvp.Value;
					// Entries with a score of 0 or less are left out.
					if(score.score > 0) {
						string name = "THE PLAYER";
						// Only other players' names are looked up; the local player keeps the "THE
						// PLAYER" marker, which later checks compare against.
						if(score.playerId != SA_Singleton<GooglePlayManager>.instance.player.playerId) {
							GooglePlayerTemplate playerTemplate = SA_Singleton<GooglePlayManager>.instance.GetPlayerById(score.playerId);
							name = playerTemplate.name;
						}
						
						Entry entry = new Entry(name, System.Convert.ToInt32(score.score), score.rank);
						this.scores.Add(entry);
						if(name == "THE PLAYER") {
							playerEntry = entry;
						}
					}
				}
			}
		}
		
		PopulateGrid();
	}

	void PopulateGrid() {
		loadingSymbol.SetActive(false);

		// The add-friends prompt shows when there are no scores, or when the player is the only
		// entry.
		if(scores.Count == 0 || (scores.Count == 1 && scores[0].PlayerName == "THE PLAYER")) {
			addFriends.SetActive(true);
		}

		// The player's rank sorts first, then the rest by ascending rank. For example, ranks 1, 2,
		// 5 with the player at 5 become 5, 1, 2.
		scores.Sort((Entry x, Entry y) => {
			if(x.Rank == y.Rank) return 0;
			if(x.Rank == playerEntry.Rank) return -1;
			if(y.Rank == playerEntry.Rank) return 1;
			if(x.Rank < y.Rank) return -1;
			if(y.Rank < x.Rank) return 1;
			return 0;
		});

		for(int i = 0; i < scores.Count; i++) {
			string cellName = string.Format("leaderboard cell {0}", ((i + 1).ToString()));
			// Cells are created only when a cell with that 1-based name is missing, so existing
			// cells are not filled again.
			if(gridTransform.Find(cellName) == null) {
				GameObject cellGO = Instantiate(leaderboardCellPrefab, Vector3.zero, Quaternion.identity) as GameObject;
				Transform cellTrans = cellGO.transform;
				cellGO.name = cellName;
				cellTrans.parent = gridTransform;
				cellTrans.localScale = Vector3.one;
				// Rows stack downward by 40 units each, so the cell at index 3 sits at y = -120.
				cellTrans.localPosition = new Vector3(0, i * -cellHeight, 50);
				UIWidget cellWidget = cellTrans.GetComponent<UIWidget>();
				cellWidget.leftAnchor.target = cellWidget.rightAnchor.target = gridTransform;
				PopulateCell(cellTrans, i);
			}
		}

		// For example, 5 entries give a grid height of 200.
		grid.height = Mathf.CeilToInt(cellHeight * scores.Count);

		// Scrolling is turned on only at 13 or more rows.
		bool shouldShowScrollStuff = scores.Count >= 13;
		gridTransform.parent.GetComponent<UIScrollView>().enabled = shouldShowScrollStuff;
		gridTransform.parent.parent.Find("scroll bar area/scroll bar").GetComponent<UIScrollBar>().enabled = shouldShowScrollStuff;
	}

	void PopulateCell(Transform cell, int i) {
		Entry scoreEntry = scores[i];
		
		// The player's row is matched by name, not by rank.
		bool isPlayer = (scoreEntry.PlayerName == playerEntry.PlayerName);
		
		// Results-screen cells use the "results-" sprite prefix and skip the divider sprites.
		cell.GetComponent<UISprite>().spriteName = string.Format("{0}leaderboard-ranking-{1}",
		                                                         isResults ? "results-" : string.Empty,
		                                                         isPlayer ? "you" : "other");
		if(!isResults) {
			UISprite divider = cell.Find("divider 1").GetComponent<UISprite>();
			string divideSpriteName = string.Format("leaderboard-{0}-marker", isPlayer ? "you" : "other");
			cell.Find("divider 2").GetComponent<UISprite>().spriteName = divideSpriteName;
			divider.spriteName = divideSpriteName;
		}
		
		UILabel rank = cell.Find("rank").GetComponent<UILabel>();
		rank.text = NumberFormatTool.FormattedNumber(scores[i].Rank);
		UILabel name = cell.Find("name").GetComponent<UILabel>();
		name.text = isPlayer ? Localization.Get("leaderboards me").ToUpper() : scores[i].PlayerName.ToUpper();
		UILabel score = cell.Find("score").GetComponent<UILabel>();
		score.text = NumberFormatTool.FormattedNumber(scores[i].Score);
		
		if(isPlayer) {
			// Kept so that OnEnable can re-localize the player's name later.
			meCell = cell;
		}
	}

	/// <summary>
	/// Holds the display data of one row: name, score as int, and rank.
	/// </summary>
	private struct Entry {
		public Entry(string _playerName, int _score, int _rank) {
			playerName = _playerName;
			score = _score;
			rank = _rank;
		}

		private string playerName;

		public string PlayerName {
			get {
				return playerName;
			}
			set {
				playerName = value;
			}
		}

		int score;

		public int Score {
			get {
				return score;
			}
			set {
				score = value;
			}
		}

		int rank;

		public int Rank {
			get {
				return rank;
			}
			set {
				rank = value;
			}
		}
	}
}
