/*
 * initialize subscribes onTick to MinionsPunchedEvent once, guarded by initialized so a repeated
 * call adds no second listener. onTick sets the completed flag, detaches itself through
 * removeEventListeners and only then reports to AchievementsManager, so later punches are no
 * longer handled here.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes on the first punch that hits more than one minion.
/// </summary>
public class PunchMultipleMinionsAtOnceAchievement : BPRAchievement
{
	public PunchMultipleMinionsAtOnceAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.PunchMultipleMinionsAtOnce, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("punchmultipleminionsatonce achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("punchmultipleminionsatonce achievement, description"); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "MinionsPunchedEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		// A punch that hits exactly one minion (num 1) is ignored; num 2 or more completes the
		// achievement.
		if(!completed && ( e as MinionsPunchedEvent ).num > 1)
		{
			_completed = true;
			
			removeEventListeners();
			
			AchievementsManager.MarkAchievementCompleted(this, true);
		}
			
		return true;
	}
	
	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "MinionsPunchedEvent", onTick );
	}
}
