/*
 * Tests HUD parts on top of started managers: the notification card queue, the score, lives and
 * gold labels, the lives markers with the guardian angel burst, and the top bar for each mode and
 * upgrade. Each test builds only the objects its behaviour looks up by name, then advances frames
 * until the result shows. TutorialTests reuses Shown and LivesUnit, so their names and marker
 * layout must stay as they are.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests : EngineTest
{
	public HudTests()
	{
		// The managers must be running before the tutorial instance can be reached and turned off.
		StartManagers();
		// The game screen's tutorial panel is not built here.
		TutorialSequenceBehavior.instance.gameObject.SetActive(false);
	}

	class Counter : IEventListener
	{
		public int count;
		/// <summary>
		/// Counts every delivered event of the type it is registered for.
		/// </summary>
		public bool HandleEvent(IEvent e) { count++; return true; }
	}

	static UILabel Label<T>(string name) where T : Component
	{
		GameObject go = Scenes.Make(name);
		UILabel label = go.AddComponent<UILabel>();
		// The label sits on the same object as the text manager that writes it.
		go.AddComponent<T>();
		return label;
	}

	[Fact]
	public void NotificationsShowOneAtATimeEachWithItsSound()
	{
		Constants c = Constants.instance;
		Transform card = GameObject.Find("notification complete card").transform;
		UILabel title = card.Find("title").GetComponent<UILabel>(), text = card.Find("description").GetComponent<UILabel>();
		NotificationsManager.instance.AddNewNotification("IconSniper", "Sniper", Enums.NotificationType.Achievement);
		NotificationsManager.instance.AddNewNotification("IconThresh", "Thresh", Enums.NotificationType.Champion);
		Frames(89); // the card takes 3 s (90 frames)
		// One frame before the card ends, the first notification still shows and the second waits
		// behind it.
		Assert.Equal(new[] { "Sniper", "Achievement unlocked!", "IconSniper" }, new[] { title.text, text.text, card.Find("icon").GetComponent<UISprite>().spriteName });
		Assert.Equal(new[] { c.ACHIEVEMENT_COMPLETE_SOUND }, SoundManager.Instance.played.Select(p => p.Key));
		// The second card takes over only after the first ends, and it plays its own sound.
		FramesUntil(() => title.text == "Thresh", 3);
		Assert.Equal("Champion unlocked!", text.text);
		Assert.Equal(new[] { c.ACHIEVEMENT_COMPLETE_SOUND, c.CHAMPION_UNLOCK_SOUND }, SoundManager.Instance.played.Select(p => p.Key));
		// The manager disables itself once its queue is empty.
		FramesUntil(() => !NotificationsManager.instance.enabled, 92);
		// A screen change while a card shows drops it; the next notification shows.
		NotificationsManager.instance.AddNewNotification("IconSniper", "Sniper", Enums.NotificationType.Achievement);
		Frames(30);
		// The level load comes 30 frames into the card, while the card still shows.
		Application.LoadLevel(c.TITLE_SCREEN_INDEX);
		Frames(90);
		NotificationsManager.instance.AddNewNotification("IconUrf", "Urf", Enums.NotificationType.Champion);
		FramesUntil(() => title.text == "Urf", 2);
	}

	[Fact]
	public void LabelsFollowScoreLivesAndGoldAndTheGKeyAddsSavedGold()
	{
		UILabel score = Label<ScoreTextManager>("score"), lives = Label<LivesTextManager>("lives"), gold = Label<GoldTextManager>("gold");
		// With maxValue 1000 the score label shows 1,000 although 1500 poros are caught, so the
		// shown value is capped.
		score.GetComponent<ScoreTextManager>().maxValue = 1000;
		Scenes.Make("debug").AddComponent<AddGoldOnKeyPressScript>();
		PoroManager.instance.numPorosCaught = 1500;
		HealthManager.instance.lives = 4;
		// The G key raises both the total and the lifetime gold to 100000 and saves them, as the
		// line in the save file shows.
		Engine.keysDown.Add(KeyCode.G);
		Frames(2);
		Assert.Equal(new[] { "1,000", "4", "90" }, new[] { score.text, lives.text, gold.text });
		Assert.Equal(new[] { 100000, 100000 }, new[] { CurrencyManager.instance.totalGold, CurrencyManager.instance.lifetimeGold });
		Assert.Contains("TotalGold\t100000", File.ReadAllText(Path.Combine(saveFolder, "savedata.txt")));
	}

	[Theory]
	[InlineData(5400, 43)]
	[InlineData(2700, 20)]
	[InlineData(1300, 9)]
	[InlineData(5, 5)]
	public void GoldLabelCountsUpFasterForBiggerGapsWithoutOvershooting(int gap, int shown)
	{
		UILabel gold = Label<GoldTextManager>("gold");
		// The first frame lets the label settle before any gap exists; the second frame shows one
		// step of its count-up.
		Engine.Frame();
		// Gaps of 5400, 2700 and 1300 show 43, 20 and 9 after one step, so a bigger gap counts
		// faster; a gap of 5 shows exactly 5, never more.
		CurrencyManager.instance.goldThisGame = gap;
		Engine.Frame();
		Assert.Equal(shown.ToString("#,0"), gold.text);
	}

	static GameObject Marker(Transform parent)
	{
		GameObject marker = Scenes.Make("marker", parent);
		marker.AddComponent<ShakeForTimeBehavior>();
		Scenes.Make("outline", marker.transform);
		Scenes.Make("fill", marker.transform);
		return marker;
	}

	// Each marker: F full, O empty, - no slot.
	internal static string Shown(LivesUIManager ui)
	{
		// A marker counts as full only when its fill shows and its outline is hidden; any other
		// active state counts as empty.
		return string.Concat(ui.markers.Select(m => !m.activeSelf ? '-' : m.transform.Find("fill").gameObject.activeSelf && !m.transform.Find("outline").gameObject.activeSelf ? 'F' : 'O'));
	}

	// The lives unit with five markers beside its guardian angel unit.
	internal static LivesUIManager LivesUnit()
	{
		Transform hud = Scenes.Make("hud").transform, angel = Scenes.Make("guardian angel unit", hud).transform;
		GameObject burst = Scenes.Make("burst", angel);
		burst.AddComponent<MeshRenderer>();
		burst.AddComponent<tk2dSpriteAnimator>();
		Scenes.Make("glitter particles", angel).AddComponent<ParticleSystem>();
		Scenes.Make("heart particles", angel).AddComponent<ParticleSystem>();
		// The lives object is made inactive and turned on only after its five markers are
		// assigned, so the manager finds them when it becomes active.
		GameObject livesUnit = Scenes.Make("lives", hud, false);
		LivesUIManager ui = livesUnit.AddComponent<LivesUIManager>();
		ui.markers = Enumerable.Range(0, 5).Select(i => Marker(livesUnit.transform)).ToArray();
		livesUnit.SetActive(true);
		return ui;
	}

	[Fact]
	public void LivesMarkersEmptyRefillAndGrowOneEventPerLifeAndTheBurstPlays()
	{
		LivesUIManager ui = LivesUnit();
		Transform angel = GameObject.Find("guardian angel unit").transform;
		MeshRenderer burstMesh = angel.Find("burst").GetComponent<MeshRenderer>();
		ParticleSystem glitter = angel.Find("glitter particles").GetComponent<ParticleSystem>(), hearts = angel.Find("heart particles").GetComponent<ParticleSystem>();
		Counter counter = new Counter();
		EventManager.instance.AddListener(counter, "LifeCollectedEvent", counter.HandleEvent);

		// Init with the default lives shows three full markers and no slot for the last two.
		ui.Init();
		Assert.Equal("FFF--", Shown(ui));
		HealthManager.instance.lives = 1;
		// Losing two lives empties the markers at indexes 1 and 2 and shakes the one at index 1.
		ui.UpdateUI(-2);
		Assert.Equal("FOO--", Shown(ui));
		Assert.True(ui.markers[1].GetComponent<ShakeForTimeBehavior>().enabled);
		HealthManager.instance.lives = 2;
		ui.UpdateUI(1);
		Assert.Equal("FFO--", Shown(ui));
		HealthManager.instance.lives = 3;
		ui.UpdateUI(1);
		HealthManager.instance.lives = 4;
		// This call with its two extra flags brings the fourth marker in as full.
		ui.UpdateUI(1, true, true);
		Assert.Equal("FFFF-", Shown(ui));
		// A new slot leaves the slot past it as it was.
		Assert.False(ui.markers[4].transform.Find("outline").gameObject.activeSelf);
		Engine.Frame();
		// Each of the three gains raised one LifeCollectedEvent, and the loss raised none.
		Assert.Equal(3, counter.count);

		// The sequence shows the burst and emits 25 particles of each kind; one frame later the
		// burst mesh is hidden.
		ui.PlayGuardianAngelSequence();
		Assert.True(burstMesh.enabled);
		Assert.Equal(new[] { 25, 25 }, new[] { glitter.particleCount, hearts.particleCount });
		Engine.Frame();
		Assert.False(burstMesh.enabled);
	}

	[Theory]
	[InlineData(4, false, Enums.UpgradeNames.None, "story unit")]
	[InlineData(4, true, Enums.UpgradeNames.GuardianAngel, "infinite unit,item 1 window,item 2 window")]
	[InlineData(3, true, Enums.UpgradeNames.GuardianAngel, "story unit,infinite unit,item 1 window,item 2 window")]
	public void TopBarShowsTheModesUnitInGameAndNoItemWindowsWithoutUpgrades(int level, bool infinite, Enums.UpgradeNames upgrade, string shown)
	{
		// Both values are set before the load so that the level's visibility manager sees them.
		StartingGameInfoManager.isInfiniteMode = infinite;
		UpgradeManager.instance.upgradeTwo = upgrade;
		string[] parts = { "story unit", "infinite unit", "item 1 window", "item 2 window" };
		Transform bar = null;
		// The level builder stores the bar in a captured local so the asserts can read it after
		// the load.
		Engine.RegisterLevel(level, () =>
		{
			Scenes.Make("cameras").AddComponent<CameraManager>();
			GameObject top = Scenes.Make("top bar");
			bar = Scenes.Make("top ui bar", Scenes.Make("UI Panel", top.transform).transform).transform;
			bar.gameObject.AddComponent<TweenPosition>().enabled = false;
			foreach(string part in parts) Scenes.Make(part, bar);
			Scenes.Make("gold", Scenes.Make("gold unit", bar).transform);
			top.AddComponent<UIVisibilityManager>();
		});
		Application.LoadLevel(level);
		// At level 4 only the mode's unit shows, and the item windows need the second upgrade; at
		// level 3 all four parts stay active.
		Assert.Equal(shown, string.Join(",", parts.Where(p => bar.Find(p).gameObject.activeSelf)));
		// The gold magnet anchor is the bar's gold only at level 4.
		Assert.Equal(level == 4, CameraManager.instance.goldMagnetAnchor == bar.Find("gold unit/gold"));
	}
}
