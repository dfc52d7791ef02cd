/*
 * After initialize, each BossDefeatedEvent is checked. The first defeat of the matching boss while
 * playing the exact skin completes the achievement, detaches the listener and reports it to
 * AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes when its boss is defeated while playing the given skin. Only the base
/// fields are saved.
/// </summary>
public class DefeatBossWithSkinAchievement : BPRAchievement
{
	Enums.BossType boss;
	Enums.PlayableChampions skin;
	
	public DefeatBossWithSkinAchievement( Enums.BossType l_boss, Enums.PlayableChampions l_skin, string title, bool l_isSecret ) : base( Enums.AchievementType.DefeatBossWithSkin, title, l_isSecret )
	{
		boss = l_boss;
		skin = l_skin;
	}

	override public string title
	{
		get { return Localization.Get("defeatbosswithskin achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The key joins the lowercased boss and skin names with a comma and a space, so each pair
		// needs its own localized text.
		get { return Localization.Get("defeatbosswithskin achievement, description - "+boss.ToString().ToLower()+", "+skin.ToString().ToLower()); }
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
		// The skin is compared exactly, not by base champion, so a defeat as another skin of the
		// same champion does not count.
		if(!completed && defeat.boss == boss && defeat.skin == skin)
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
