/*
 * After initialize, each BossDefeatedEvent is checked. The first defeat of the matching boss whose
 * event reports no upgrades equipped completes the achievement, detaches the listener and reports
 * it to AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes when its boss is defeated with no upgrades equipped. Only the base fields are
/// saved.
/// </summary>
public class DefeatBossWithNoUpgradesAchievement : BPRAchievement
{
	Enums.BossType boss;
	
	public DefeatBossWithNoUpgradesAchievement( Enums.BossType l_boss, string title, bool l_isSecret ) : base( Enums.AchievementType.DefeatBossWithNoUpgrades, title, l_isSecret )
	{
		boss = l_boss;
	}

	override public string title
	{
		get { return Localization.Get("defeatbosswithnoupgrades achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The description key ends with the lowercased boss name, so each boss needs its own
		// localized text.
		get { return Localization.Get("defeatbosswithnoupgrades achievement, description - "+boss.ToString().ToLower()); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "BossDefeatedEvent", onDefeat );
			initialized = true;
		}
	}
	
	private bool onDefeat( IEvent e )
	{
		BossDefeatedEvent defeat = e as BossDefeatedEvent;
		// The upgrade state comes from the event itself, not from UpgradeManager. A defeat with
		// upgrades leaves the achievement open for a later try.
		if(!completed && defeat.boss == boss && !defeat.upgradesEquipped)
		{
			_completed = true;
			
			removeEventListeners();
			
			AchievementsManager.MarkAchievementCompleted(this, true);
		}
			
		return true;
	}
	
	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "BossDefeatedEvent", onDefeat );
	}
}
