/*
 * These tests check the analytics manager against recording doubles. Dradis.sent and
 * UnityAnalytics.sent keep every event in the order it was sent, and Dradis.commonValues holds the
 * values placed on each event's common part. Engine.platform is set before the manager's first
 * frame, because the manager reads the platform name only then. The browser test skips frames: it
 * sets an app name and a user agent directly, then reads the parsed browser name back.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using Xunit;

public class AnalyticsTests : EngineTest
{
	[Fact]
	public void EventsReachDradisAndUnityAnalyticsWithTheirValues()
	{
		Engine.platform = RuntimePlatform.Android;
		StartManagers();
		Frames(1);
		// The Shurima area reaches Dradis as the number 2 and Unity Analytics as the text
		// "level_2", so one call gives two forms.
		AnalyticsManager.instance.SendStartLevelEvent(Enums.BackgroundAreas.Shurima);
		// Losing focus sends end_session, which becomes the second Dradis event after start_level.
		Engine.Focus(false);
		Dradis.GameEventBuilder level = Dradis.sent[0];
		Assert.Equal("start_level", level.name);
		Assert.Equal(2, level.values["level"]);
		Assert.Equal("android", level.common["platform"]);
		Assert.Contains("sessionID", level.common.Keys);
		Assert.Equal("level_2", UnityAnalytics.sent[0].Value["level"]);
		Assert.Equal("end_session", Dradis.sent[1].name);
		Assert.Equal(ChampionManager.instance.analyticsBaseChampion.ToString(), Dradis.sent[1].values["champion"]);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, "ios")]
	[InlineData(RuntimePlatform.WindowsPlayer, "pc")]
	[InlineData(RuntimePlatform.OSXPlayer, "mac")]
	public void PlatformNameIsSetOnceOnTheFirstFrame(RuntimePlatform platform, string name)
	{
		Engine.platform = platform;
		AnalyticsManager analytics = Scenes.Make("analytics").AddComponent<AnalyticsManager>();
		Frames(1);
		Assert.Equal(name, Dradis.commonValues["platform"]);
		// After one frame the manager disables itself, so later frames can't change the platform
		// value.
		Assert.False(analytics.enabled);
	}

	/// <summary>
	/// An OPR or Opera token wins over Chrome and Safari, and Chrome wins over Safari. A Chrome
	/// agent that also names Safari therefore reads as chrome.
	/// </summary>
	[Theory]
	[InlineData("Mozilla/5.0 Chrome/75.0 Safari/537.36 OPR/60.0", "opera")]
	[InlineData("Opera/9.80 (Windows NT 6.1) Presto/2.12", "opera")]
	[InlineData("Mozilla/4.0 (compatible; MSIE 8.0)", "internet explorer")]
	[InlineData("Mozilla/5.0 Chrome/75.0 Safari/537.36", "chrome")]
	[InlineData("Mozilla/5.0 Version/12.1 Safari/605.1.15", "safari")]
	[InlineData("Mozilla/5.0 Gecko/20100101 Firefox/68.0", "firefox")]
	[InlineData("Mozilla/5.0 poroapp/1.0", "PoroApp")] // the app's own token, in any case
	[InlineData("Mozilla/5.0 Game/1.0", "n/a")]
	[InlineData("Mozilla", "n/a")]
	public void BrowserNameFromTheUserAgent(string userAgent, string browser)
	{
		AnalyticsManager analytics = Scenes.Make("analytics").AddComponent<AnalyticsManager>();
		// The app name supplies the token that the lower-case "poroapp" agent still matches. An
		// agent with no known token gives "n/a".
		analytics.SetAppName("PoroApp");
		analytics.SetUserAgent(userAgent);
		Assert.Equal(browser, analytics.GetWebBrowser());
	}
}
