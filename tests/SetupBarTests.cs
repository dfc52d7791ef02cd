/*
 * Checks the setup screen's bottom bar buttons: each starts disabled and is pressed or clicked,
 * and after a frame the map is hidden and the chosen window or popup shows.
 */
using UnityEngine;
using Xunit;

public class SetupBarTests : EngineTest
{
	public SetupBarTests()
	{
		StartManagers();
		// Each test starts with the map shown, so hiding it can be seen.
		SetupScreenWindowManager.showMap = true;
	}

	// A bottom bar button, disabled as in the scene.
	static GameObject Button<T>() where T : MonoBehaviour
	{
		GameObject button = Scenes.Make("button");
		button.AddComponent<T>().enabled = false;
		return button;
	}

	[Fact]
	public void CharacterButtonLeavesTheMapAndCentresTheChampionOnceTheWindowsExist()
	{
		ChampionManager.instance.currentChampion = Enums.PlayableChampions.Thresh;
		GameObject button = Button<SetupScreenBottomBarCharacterButtonBehavior>();
		button.SendMessage("OnPress", true);
		button.SendMessage("OnClick");
		// The wrapper appears only after the click, yet a frame later it has still been moved to x
		// −960.
		Frames(1);
		GameObject wrapper = Scenes.Make("wrapper");
		wrapper.AddComponent<SetupScreenMoveCharacterWindowsBehavior>();
		Frames(1);
		Assert.False(SetupScreenWindowManager.showMap);
		Assert.Equal(-960f, wrapper.transform.localPosition.x);
		Assert.False(button.GetComponent<SetupScreenBottomBarCharacterButtonBehavior>().enabled);
		Assert.Contains(SoundManager.Instance.played, p => p.Key == Constants.instance.MENU_BUTTON_CLICK_SOUND);
	}

	[Theory]
	[InlineData(false, Enums.UpgradeNames.GuardianAngel, "guardian angel")]
	[InlineData(true, Enums.UpgradeNames.None, "none")]
	public void ItemButtonOpensThePopupOfItsSlotsUpgrade(bool slotTwo, Enums.UpgradeNames upgrade, string name)
	{
		UpgradeManager.instance.upgradeOne = Enums.UpgradeNames.GuardianAngel;
		GameObject button = Button<SetupScreenBottomBarItemButtonBehavior>();
		// Only upgradeOne is set, so slot one shows the guardian angel, while slot two, left at
		// None, shows none.
		button.GetComponent<SetupScreenBottomBarItemButtonBehavior>().isUpgradeTwo = slotTwo;
		SetupScreenSetUpItemButtonsBehavior items = Scenes.Make("items").AddComponent<SetupScreenSetUpItemButtonsBehavior>();
		button.SendMessage("OnClick");
		Frames(1);
		Assert.False(SetupScreenWindowManager.showMap);
		// Both cases report the shown upgrade as equipped.
		Assert.Equal((upgrade, name, true), (items.shownUpgrade, items.shownUpgradeName, items.shownUpgradeIsEquipped));
		Assert.Equal(Enums.PopupType.SetupSelectItem, PopupManager.instance.currentPopup);
	}
}
