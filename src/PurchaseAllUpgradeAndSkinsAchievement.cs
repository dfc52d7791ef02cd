/*
 * Each ItemPurchasedEvent adds the bought champion and upgrade, as key strings, to the bought set,
 * and completion comes when that set covers every key allItems builds. getProgress and
 * getProgressString report bought.Count against allItems.Count. loadAchievement, saveSelf and
 * deleteSelf read, write and remove one bool per item key under the achievement's _title, so all
 * three must agree on the key format.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Completes once every upgrade and every champion or skin but the default Blitz has been bought at
/// least once. What was bought is saved, so progress survives restarts.
/// </summary>
public class PurchaseAllUpgradeAndSkinsAchievement : BPRAchievement
{
	/// <summary>
	/// Holds "Champion" or "Upgrade" plus an enum member name; as a set, buying the same item twice
	/// counts once.
	/// </summary>
	HashSet<string> bought;
	
	public PurchaseAllUpgradeAndSkinsAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.PurchaseAllUpgradeAndSkins, title, l_isSecret )
	{
		bought = new HashSet<string>();
	}

	override public string title
	{
		get { return Localization.Get("purchaseallupgradeandskins achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("purchaseallupgradeandskins achievement, description"); }
	}
	
	/// <summary>
	/// The save key names of everything to buy: "Champion" or "Upgrade" plus the enum member.
	/// </summary>
	static List<string> allItems
	{
		get
		{
			// Rebuilt on every read, so onPurchase, getProgress, getProgressString and the save
			// methods each enumerate both enums again.
			List<string> items = new List<string>();
			foreach(Enums.PlayableChampions c in Enum.GetValues(typeof(Enums.PlayableChampions)))
			{
				if(c != Enums.PlayableChampions.Blitz)
				{
					items.Add("Champion"+c);
				}
			}
			foreach(Enums.UpgradeNames u in Enum.GetValues(typeof(Enums.UpgradeNames)))
			{
				if(u != Enums.UpgradeNames.None)
				{
					items.Add("Upgrade"+u);
				}
			}
			return items;
		}
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "ItemPurchasedEvent", onPurchase );
			initialized = true;
		}
	}
	
	private bool onPurchase( IEvent e )
	{
		ItemPurchasedEvent purchase = e as ItemPurchasedEvent;
		if(!completed)
		{
			// A purchase may carry a champion, an upgrade or both; the values skipped here are the
			// ones allItems skips, with the same key format, so bought only ever holds keys that
			// allItems also lists.
			if(purchase.champion != Enums.PlayableChampions.Blitz)
			{
				bought.Add("Champion"+purchase.champion);
			}
			if(purchase.upgrade != Enums.UpgradeNames.None)
			{
				bought.Add("Upgrade"+purchase.upgrade);
			}
			
			if(bought.IsSupersetOf(allItems))
			{
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
			else
			{
				updatedThisGame = true;
			}
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "ItemPurchasedEvent", onPurchase );
	}

	override public float getProgress()
	{
		if(!completed)
		{
			// For instance, with 3 champions besides Blitz and 4 upgrades besides None, allItems
			// has 7 keys, and after three distinct purchases this gives 100 × 3/7, about 42.9.
			return 100f*((float)bought.Count/(float)allItems.Count);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			return string.Format(Localization.Get("purchaseallupgradeandskins achievement, progress"), NumberFormatTool.FormattedNumber(bought.Count), NumberFormatTool.FormattedNumber(allItems.Count));
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		foreach(string item in allItems)
		{
			// A key that was never saved reads as false, so its item starts as not bought.
			if(SaveDataManager.instance.GetBool("Achievement"+_title+"Bought"+item, false))
			{
				bought.Add(item);
			}
		}
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
		foreach(string item in allItems)
		{
			SaveDataManager.instance.SetBool("Achievement"+_title+"Bought"+item, bought.Contains(item), false );
		}
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
		foreach(string item in allItems)
		{
			SaveDataManager.instance.DeleteKey("Achievement"+_title+"Bought"+item);
		}
	}
}
