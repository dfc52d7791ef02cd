/*
 * Runs every row from Cases through one theory: a title, whether the steps should complete that
 * achievement, and the steps themselves, which Play turns into queued events, setup actions
 * between frames, or nested sequences. Helper factories build the events with defaults, so most
 * rows differ from their pair only in one count, area, type or flag. A row that should complete is
 * played twice, so completing a second time would show up as a second notification. The check then
 * reads four places at once: the completed flag, the notification queue, the save key and the
 * Google Play state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each achievement of the game's list, fed the events the game queues: the right ones complete it exactly
// once (notification, save, report), the wrong ones leave it incomplete.
public class AchievementRuleTests : AchievementTest
{
	/// <summary>
	/// A row is title, expected result and steps. When the only step passed is a
	/// Func&lt;IEvent&gt;[], array covariance lets it bind as l_steps itself. When several steps
	/// are passed, each array becomes one step, and Play flattens it.
	/// </summary>
	static object[] Yes(string l_title, params object[] l_steps) { return new object[] { l_title, true, l_steps }; }
	static object[] No(string l_title, params object[] l_steps) { return new object[] { l_title, false, l_steps }; }
	/// <summary>
	/// A lambda has no type that converts to object, so Do gives it the Action type. Play then runs
	/// a frame before calling it. Do(Rows(...)) returns the Action it is given unchanged.
	/// </summary>
	static Action Do(Action a) { return a; }

	/// <summary>
	/// X repeats one factory, so every step builds a fresh event when it is played. Passing glitter
	/// true is the only difference between the snax em rows' 25 catches and the plain catches.
	/// </summary>
	static Func<IEvent>[] Caught(int n, bool glitter = false) { return X(n, () => new PoroCaughtEvent(glitter)); }
	static Func<IEvent>[] Special(int n, Enums.SpecialPoroType t) { return X(n, () => new SpecialPoroCaughtEvent(t)); }
	static Func<IEvent>[] Mage(int n) { return X(n, () => new SpecialSpeedPoroCaughtEvent(Enums.PoroSpeed.Mage)); }
	/// <summary>
	/// Defaults are 60 seconds, Blitz and upgrades on. Each boss row overrides at most one of them,
	/// so that value alone decides the result, for example 30f passes and 30.5f fails for shunpo
	/// this.
	/// </summary>
	static IEvent Beat(Enums.BossType b, float seconds = 60f, Enums.PlayableChampions skin = Enums.PlayableChampions.Blitz, bool upgrades = true) { return new BossDefeatedEvent(b, seconds, skin, upgrades); }
	static IEvent Hit(Enums.BossType b) { return new HitByBossAttackEvent(b); }
	static IEvent Burn(Enums.SpecialPoroType t) { return new HitByPoroEffectEvent(t); }
	/// <summary>
	/// Writes the row statistic straight into save data. A following RowBump then has the rule read
	/// it: 1500 completes your crank will come and 1499 does not.
	/// </summary>
	static Action Rows(int n) { return () => SaveDataManager.instance.SetInt("StatisticNumRowsBumped", n, false); }
	static IEvent RowBump() { return new PoroBumpedEvent(Enums.SpecialPoroType.None, new List<int> { 1 }); }
	static Func<IEvent>[] FatBump(int n, Enums.SpecialPoroType t = Enums.SpecialPoroType.Fat) { return X(n, () => new PoroBumpedEvent(t, new List<int> { 7 })); }
	/// <summary>
	/// GameObject.Find returns only active objects, and a new GameObject registers itself. So every
	/// Powerup step for "p" shares one object, while "q" gets a different one, which is why four
	/// bumps on p and one on q do not complete.
	/// </summary>
	static GameObject Obj(string name) { return GameObject.Find(name) ?? new GameObject(name); }
	static Func<IEvent>[] Powerup(int n, string name) { return X(n, () => new PowerupBumpedEvent(Obj(name))); }
	/// <summary>
	/// The six figures rows differ only by one gold this game (40000 against 39999) with the
	/// lifetime gold held at 60000.
	/// </summary>
	static Action Gold(int lifetime, int thisGame) { return () => { CurrencyManager.instance.SetLifetimeGold(lifetime); CurrencyManager.instance.goldThisGame = thisGame; }; }
	static Action Playing(Enums.PlayableChampions c) { return () => ChampionManager.instance.currentChampion = c; }
	static Action Lives(int n) { return () => HealthManager.instance.lives = n; }
	/// <summary>
	/// Static fields, so the same two event instances are queued by every row that uses them, and
	/// again on a row's second play.
	/// </summary>
	static IEvent Started = new GameStartedEvent(), Stun = new PlayerStunnedEvent();

	/// <summary>
	/// Yields every champion and, only when upgrades is true, every upgrade. Purchases(false) buys
	/// all champions but no upgrade and must not complete big spender.
	/// </summary>
	static IEnumerable<ItemPurchasedEvent> Purchases(bool upgrades)
	{
		foreach(Enums.PlayableChampions c in Enum.GetValues(typeof(Enums.PlayableChampions)))
			yield return new ItemPurchasedEvent(c);
		foreach(Enums.UpgradeNames u in Enum.GetValues(typeof(Enums.UpgradeNames)))
			if(upgrades) yield return new ItemPurchasedEvent(u);
	}

	/// <summary>
	/// Each pair shows what breaks a rule. A fire burn breaks fire fighter where a poison burn does
	/// not, Started splits a game's counts, and a miss, a stun, a barrier hit or a lost powerup
	/// resets the streaks that follow.
	/// </summary>
	public static IEnumerable<object[]> Cases()
	{
		// one-shots
		yield return Yes("trust exercise", new CaughtFlungPoroInAirEvent());
		yield return Yes("ghost bustin", new GhostPoroCaughtInGhostFormEvent());
		yield return Yes("two for one", new MultiplePorosCaughtEvent());
		yield return Yes("divine intervention", new AngelPoroSavedEvent());
		yield return Yes("manly support", new DancedWithBraumEvent());
		yield return Yes("thar be treasure", new AllPirateGoldCollectedEvent());
		// counts kept across games
		yield return Yes("as long as it takes", Caught(10000));
		yield return No("as long as it takes", Caught(9999));
		yield return Yes("snax em and snag em", Caught(25, true));
		yield return No("snax em and snag em", Caught(24, true), Caught(5));
		yield return Yes("where's braum when you need him", X(25, () => new MustachePoroCaughtEvent()));
		yield return No("where's braum when you need him", X(24, () => new MustachePoroCaughtEvent()));
		yield return Yes("poroport", X(10, () => new PoroTeleportedEvent()));
		yield return No("poroport", X(9, () => new PoroTeleportedEvent()));
		yield return Yes("boom boom", new MinionsPunchedEvent(10), new MinionsPunchedEvent(15));
		yield return No("boom boom", new MinionsPunchedEvent(24));
		yield return Yes("staggering", new MinionsPunchedEvent(2));
		yield return No("staggering", new MinionsPunchedEvent(1));
		yield return Yes("a ghastly sight", new GhostsOnScreenEvent(5));
		yield return No("a ghastly sight", new GhostsOnScreenEvent(4));
		yield return Yes("chill", Special(15, Enums.SpecialPoroType.Armor));
		yield return No("chill", Special(14, Enums.SpecialPoroType.Armor), Special(1, Enums.SpecialPoroType.Fire));
		// counts broken by a hit, a stun, a miss or a new game
		yield return Yes("fire fighter", Special(14, Enums.SpecialPoroType.Fire), Burn(Enums.SpecialPoroType.Poison), Special(1, Enums.SpecialPoroType.Fire));
		// The only difference from the row above is the type of the burn between the 14th and 15th
		// fire catch.
		yield return No("fire fighter", Special(14, Enums.SpecialPoroType.Fire), Burn(Enums.SpecialPoroType.Fire), Special(1, Enums.SpecialPoroType.Fire));
		yield return Yes("passed gas", Special(15, Enums.SpecialPoroType.Poison));
		yield return No("passed gas", Special(14, Enums.SpecialPoroType.Poison), Burn(Enums.SpecialPoroType.Poison), Special(1, Enums.SpecialPoroType.Poison));
		yield return Yes("magecranked", Mage(15));
		yield return No("magecranked", Mage(14), new HitByBarrierEvent(), Mage(1));
		yield return Yes("champion of the poros", Started, Caught(600));
		yield return No("champion of the poros", Caught(300), Started, Caught(300));
		yield return Yes("relentless", Caught(150));
		yield return No("relentless", Caught(75), Stun, Caught(75));
		yield return Yes("infinity's edge", Do(() => StartingGameInfoManager.isInfiniteMode = true), Caught(200));
		yield return No("infinity's edge", Caught(200));
		// Infinite mode is on, but Started between the two halves of 100 catches means no single
		// game reaches 200.
		yield return No("infinity's edge", Do(() => StartingGameInfoManager.isInfiniteMode = true), Caught(100), Started, Caught(100));
		yield return Yes("sniper", new LevelStartedEvent(Enums.BackgroundAreas.Shurima), Caught(25));
		yield return No("sniper", new LevelStartedEvent(Enums.BackgroundAreas.Shurima), Caught(12), new PoroMissedEvent(), Caught(13));
		yield return No("sniper", new LevelStartedEvent(Enums.BackgroundAreas.SummonersRift), Caught(25));
		yield return Yes("personal trainer", FatBump(3));
		yield return No("personal trainer", FatBump(2), Started, FatBump(1));
		yield return No("personal trainer", FatBump(3, Enums.SpecialPoroType.Armor));
		yield return Yes("what's the crank button", Powerup(5, "p"));
		// PowerupLostEvent is queued inside an Action, so a frame first delivers the four bumps.
		// The loss then comes between them and the fifth.
		yield return No("what's the crank button", Powerup(4, "p"), Do(() => EventManager.instance.QueueEvent(new PowerupLostEvent(Obj("p")))), Powerup(1, "p"));
		yield return No("what's the crank button", Powerup(4, "p"), Powerup(1, "q"));
		// statistics and managers read when the event comes
		yield return Yes("your crank will come", Do(Rows(1500)), RowBump());
		yield return No("your crank will come", Do(Rows(1499)), RowBump());
		// Both overdrive rows set 10 rows before the stun. Only the value set after it differs (40
		// against 39), so the rule reads the statistic on both sides of the stun.
		yield return Yes("overdrive", Do(Rows(10)), Stun, Do(Rows(40)), RowBump());
		yield return No("overdrive", Do(Rows(10)), Stun, Do(Rows(39)), RowBump());
		yield return Yes("six figures", Do(Gold(60000, 40000)), new GoldCollectedEvent());
		yield return No("six figures", Do(Gold(60000, 39999)), new GoldCollectedEvent());
		yield return Yes("cardio", Do(Lives(5)), new LifeCollectedEvent());
		yield return No("cardio", Do(Lives(4)), new LifeCollectedEvent());
		yield return Yes("golden golem", Do(Playing(Enums.PlayableChampions.PiltoverBlitz)), new VictoryEvent());
		yield return No("from the deep", Do(Playing(Enums.PlayableChampions.Thresh)), new VictoryEvent());
		yield return Yes("big spender", Purchases(true));
		yield return No("big spender", Purchases(false));
		// bosses
		yield return Yes("jinx'd", Hit(Enums.BossType.Jinx), Started, Hit(Enums.BossType.Lulu), Beat(Enums.BossType.Jinx));
		yield return No("jinx'd", Hit(Enums.BossType.Jinx), Beat(Enums.BossType.Jinx));
		yield return No("jinx'd", Beat(Enums.BossType.Singed));
		yield return Yes("solo'd baron", Beat(Enums.BossType.BaronNashor, upgrades: false));
		yield return No("solo'd baron", Beat(Enums.BossType.BaronNashor));
		yield return No("solo'd baron", Beat(Enums.BossType.Singed, upgrades: false));
		yield return Yes("shunpo this", Beat(Enums.BossType.Katarina, 30f));
		yield return No("shunpo this", Beat(Enums.BossType.Katarina, 30.5f));
		yield return No("shunpo this", Beat(Enums.BossType.Jinx, 10f));
		yield return Yes("vroom vroom", Beat(Enums.BossType.Jinx, skin: Enums.PlayableChampions.PiltoverBlitz));
		yield return No("vroom vroom", Beat(Enums.BossType.Jinx, skin: Enums.PlayableChampions.RustyBlitz));
		yield return No("vroom vroom", Beat(Enums.BossType.Singed, skin: Enums.PlayableChampions.PiltoverBlitz));
		// Three Lulu wins after one Started complete triple kill. The No row puts Started after
		// two, so the third falls in a new game.
		yield return Yes("triple kill", Started, X(3, () => Beat(Enums.BossType.Lulu)));
		yield return No("triple kill", X(2, () => Beat(Enums.BossType.Lulu)), Started, Beat(Enums.BossType.Lulu));
	}

	[Theory]
	[MemberData(nameof(Cases))]
	public void RuleCompletesOnceOnItsEventsOnly(string l_title, bool l_complete, object[] l_steps)
	{
		// Each row starts from StartSignedIn, so every achievement has a fresh GPAchievement to
		// report to.
		StartSignedIn();
		BPRAchievement achievement = Find(l_title);

		Play(l_steps);
		if(l_complete)
		{
			// Only completing rows are replayed. Counts then go past the threshold, events like
			// Started come again, and the asserts below still expect one notification.
			Play(l_steps);
		}

		Assert.Equal(l_complete, achievement.completed);
		// Notifications carry the public title, so the count compares against achievement.title
		// rather than the raw l_title.
		Assert.Equal(l_complete ? 1 : 0, Notified().Count(t => t == achievement.title));
		// Saved builds its key from the raw title, unlike the notification check.
		Assert.Equal(l_complete, Saved(l_title));
		Assert.Equal(l_complete, Reported(achievement));
	}
}
