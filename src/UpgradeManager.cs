using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two upgrade slots the player fills before a game, and the upgrades' prices. The slots and
/// whether the results screen callout was shown are kept in SaveDataManager.
/// </summary>
public class UpgradeManager : MonoBehaviour
{
	private static UpgradeManager mInstance;
	public static UpgradeManager instance { get { return mInstance; } }

	private const string UPGRADE_ONE_KEY = "UpgradeOne";
	private const string UPGRADE_TWO_KEY = "UpgradeTwo";
	private const string HAS_SHOWN_RESULTS_SCREEN_CALLOUT_KEY = "HasShownResultsScreenCallout";

	/// <summary>
	/// Gold each upgrade costs.
	/// </summary>
	private static readonly Dictionary<Enums.UpgradeNames, int> upgradePrices = new Dictionary<Enums.UpgradeNames, int>
	{
		{ Enums.UpgradeNames.GuardianAngel, 2500 }
	};

	public Enums.UpgradeNames upgradeOne
	{
		get { return SaveDataManager.instance.GetEnumType<Enums.UpgradeNames>(UPGRADE_ONE_KEY, Enums.UpgradeNames.None); }
		set { SaveDataManager.instance.SetEnumType<Enums.UpgradeNames>(UPGRADE_ONE_KEY, value, false); }
	}

	public Enums.UpgradeNames upgradeTwo
	{
		get { return SaveDataManager.instance.GetEnumType<Enums.UpgradeNames>(UPGRADE_TWO_KEY, Enums.UpgradeNames.None); }
		set { SaveDataManager.instance.SetEnumType<Enums.UpgradeNames>(UPGRADE_TWO_KEY, value, false); }
	}

	public bool hasShownResultsScreenCallout
	{
		get { return SaveDataManager.instance.GetBool(HAS_SHOWN_RESULTS_SCREEN_CALLOUT_KEY, false); }
		set { SaveDataManager.instance.SetBool(HAS_SHOWN_RESULTS_SCREEN_CALLOUT_KEY, value, true); }
	}

	void Awake()
	{
		mInstance = this;
	}

	public int CheapestUpgradePrice()
	{
		int cheapest = int.MaxValue;
		foreach (int price in upgradePrices.Values)
		{
			cheapest = Mathf.Min(cheapest, price);
		}
		return cheapest;
	}
}
