using UnityEngine;
using Xunit;

public class OptionsTests : EngineTest
{
	// A fresh install takes the device's language; plain Chinese is simplified, unsupported ones are English.
	[Theory]
	[InlineData(SystemLanguage.French, "fr_FR")]
	[InlineData(SystemLanguage.Chinese, "zh_CN")]
	[InlineData(SystemLanguage.Japanese, "en_US")]
	public void FirstStartUsesTheDeviceLanguage(SystemLanguage device, string expected)
	{
		Engine.systemLanguage = device;
		StartManagers();
		Assert.Equal(expected, OptionsManager.language);
	}

	// Changed options are saved at once and read back by the next start.
	[Fact]
	public void SavedOptionsAreReadBackByTheNextStart()
	{
		StartManagers();
		OptionsManager.musicEnabled = false;
		OptionsManager.soundsEnabled = true;
		OptionsManager.language = "de_DE";
		Restart();
		Assert.False(OptionsManager.musicEnabled);
		Assert.True(SoundManager.Instance.mutedMusic);
		Assert.True(OptionsManager.soundsEnabled);
		Assert.False(SoundManager.Instance.mutedSFX);
		Assert.Equal("de_DE", OptionsManager.language);
	}

	// Texts come from the language's file, matched by name in any case.
	[Fact]
	public void TextsComeFromTheLanguageFile()
	{
		StartManagers();
		string text = "No external storage found. Please insert a storage card and restart the game.";
		Assert.Equal(text, Localization.Get("no external storage"));
		OptionsManager.language = "EN_us";
		Assert.Equal("EN_us", Localization.language);
	}
}
