using UnityEngine;

/// <summary>
/// The item buttons of the setup screen; DisplayPopup opens the item popup for an upgrade.
/// </summary>
public class SetupScreenSetUpItemButtonsBehavior : MonoBehaviour
{
	public Enums.UpgradeNames shownUpgrade;
	public string shownUpgradeName;
	public bool shownUpgradeIsEquipped;

	public void DisplayPopup(Enums.UpgradeNames l_upgrade, string l_upgradeName, bool l_isEquipped)
	{
		shownUpgrade = l_upgrade;
		shownUpgradeName = l_upgradeName;
		shownUpgradeIsEquipped = l_isEquipped;
		PopupManager.instance.currentPopup = Enums.PopupType.SetupSelectItem;
	}
}
