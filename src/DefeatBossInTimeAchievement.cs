/*
 * After initialize, each BossDefeatedEvent is checked. The first defeat of the matching boss whose
 * reported seconds are within the limit completes the achievement, detaches the listener and
 * reports it to AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes when its boss is defeated within the given seconds. Only the base fields are
/// saved.
/// </summary>
public class DefeatBossInTimeAchievement : BPRAchievement
{
	Enums.BossType boss;
	float seconds;
	
	public DefeatBossInTimeAchievement( Enums.BossType l_boss, float l_seconds, string title, bool l_isSecret ) : base( Enums.AchievementType.DefeatBossInTime, title, l_isSecret )
	{
		boss = l_boss;
		seconds = l_seconds;
	}

	override public string title
	{
		get { return Localization.Get("defeatbossintime achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The limit is truncated for display, so 90.5 seconds shows as 90, while the check below
		// still accepts a defeat at 90.5.
		get { return string.Format(Localization.Get("defeatbossintime achievement, description - "+boss.ToString().ToLower()), NumberFormatTool.FormattedNumber((int)seconds)); }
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
		// The limit is inclusive: a defeat reported at exactly the given seconds counts. Defeats
		// of other bosses are ignored.
		if(!completed && defeat.boss == boss && defeat.seconds <= seconds)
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
