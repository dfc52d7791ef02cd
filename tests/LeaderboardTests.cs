/*
 * Builds the leaderboard popup by hand and drives its global and friends buttons against a
 * GooglePlayManager test account. In both tests BuildWindow runs after StartGame. It registers the
 * inactive window with PopupCollection, adds LeaderboardScreenWindowManager and sets the current
 * secondary popup last. The friends grid makes numbered cells from an inactive template, and Cell
 * reads one label of a cell back.
 */
using UnityEngine;
using Xunit;

public class LeaderboardTests : EngineTest
{
	GameObject window, friendsPanel, globalPanel;
	UIImageButton globalButton, friendsButton;
	UIScrollBar bar;
	Transform grid;

	// The window among the scene's popups, its friends panel, loading symbol, failure label and add-friends
	// prompt hidden; then opened as the game opens it.
	void BuildWindow()
	{
		window = Scenes.Make("leaderboard window", null, false);
		Scenes.Make("popups").AddComponent<PopupCollection>().leaderboardsScreenPopup = window;
		Transform buttons = Scenes.Make("type buttons", window.transform).transform;
		globalButton = Scenes.Make("global button", buttons).AddComponent<UIImageButton>();
		friendsButton = Scenes.Make("friends button", buttons).AddComponent<UIImageButton>();
		globalPanel = Scenes.Make("global panel", window.transform);
		friendsPanel = Scenes.Make("friends panel", window.transform, false);
		friendsPanel.AddComponent<UIScrollView>();
		bar = Scenes.Make("scroll bar", Scenes.Make("scroll bar area", window.transform).transform).AddComponent<UIScrollBar>();
		foreach(string name in new[] { "loading symbol", "failure label", "add friends" })
		{
			Scenes.Make(name, window.transform, false);
		}
		Scenes.Make("text", window.transform.Find("add friends")).AddComponent<UILabel>();

		// The template stays inactive; the grid behaviour builds the numbered cells from it.
		GameObject cell = Scenes.Make("cell", null, false);
		cell.AddComponent<UISprite>();
		foreach(string name in new[] { "divider 1", "divider 2" }) Scenes.Make(name, cell.transform).AddComponent<UISprite>();
		foreach(string name in new[] { "rank", "name", "score" }) Scenes.Make(name, cell.transform).AddComponent<UILabel>();
		grid = Scenes.Make("grid", friendsPanel.transform).transform;
		grid.gameObject.AddComponent<UIWidget>();
		grid.gameObject.AddComponent<PopulateLeaderboardWindowGridBehavior>().leaderboardCellPrefab = cell;

		window.AddComponent<LeaderboardScreenWindowManager>();
		PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.LeaderboardsScreen;
	}

	bool Showing(string name)
	{
		return window.transform.Find(name).gameObject.activeSelf;
	}

	string Cell(int i, string label)
	{
		// Cells are numbered from 1 in display order.
		return grid.Find("leaderboard cell " + i + "/" + label).GetComponent<UILabel>().text;
	}

	[Fact]
	public void FriendsButtonShowsTheGridWithThePlayerFirstThenFriendsByRank()
	{
		GooglePlayManager gp = GooglePlayTests.Account();
		foreach(var f in new[] { ("ann", "Ann", 90), ("bob", "Bob", 30), ("cid", "Cid", 0) })
		{
			gp.friends.Add(new GooglePlayerTemplate(f.Item1, f.Item2));
			gp.SetScore(GooglePlayTests.Board, f.Item1, f.Item3);
		}
		// With these scores the ranks run Ann 1, the player 2, Bob 3.
		gp.SetScore(GooglePlayTests.Board, "me", 50);
		GooglePlayTests.StartGame();
		BuildWindow();
		// On opening, the global panel shows and its button is disabled as the active tab.
		Assert.True(globalPanel.activeSelf && !friendsPanel.activeSelf && !globalButton.isEnabled && friendsButton.isEnabled);
		Assert.False(Showing("loading symbol") || Showing("failure label") || Showing("add friends"));

		bar.value = 0.5f;
		bool loadingAtAnswer = false;
		// Records whether the loading symbol was showing when the friends' scores came back.
		SocialGamingManager.instance.OnFriendScoresFinished += ok => loadingAtAnswer = Showing("loading symbol");
		window.SendMessage("ClickFriends");
		Assert.True(loadingAtAnswer);
		Assert.True(!globalPanel.activeSelf && friendsPanel.activeSelf && globalButton.isEnabled && !friendsButton.isEnabled);
		// Opening the friends tab moves the scroll bar from 0.5 back to 0.
		Assert.Equal(0f, bar.value);
		// The player's row comes first whatever its rank, then the friends in rank order; names
		// are shown in upper case.
		Assert.Equal(new[] { "ME", "ANN", "BOB" }, new[] { Cell(1, "name"), Cell(2, "name"), Cell(3, "name") });
		Assert.Equal(new[] { "2", "1", "3" }, new[] { Cell(1, "rank"), Cell(2, "rank"), Cell(3, "rank") });
		Assert.Equal(new[] { "50", "90", "30" }, new[] { Cell(1, "score"), Cell(2, "score"), Cell(3, "score") });
		// Cid's zero score yields no fourth cell.
		Assert.Null(grid.Find("leaderboard cell 4"));
		Assert.False(Showing("loading symbol"));

		window.SendMessage("ClickGlobal");
		Assert.True(globalPanel.activeSelf && !friendsPanel.activeSelf);
	}

	[Theory]
	[InlineData(true, "add friends")]    // only the player has a score
	[InlineData(false, "failure label")] // the score request fails
	public void FriendsGridWithoutFriendsScores(bool withPlayer, string shown)
	{
		GooglePlayManager gp = GooglePlayTests.Account(true, withPlayer);
		if(withPlayer) gp.SetScore(GooglePlayTests.Board, "me", 50);
		GooglePlayTests.StartGame();
		BuildWindow();
		window.SendMessage("ClickFriends");
		Assert.True(Showing(shown));
		// Either outcome must also hide the loading symbol.
		Assert.False(Showing("loading symbol"));
	}
}
