/*
 * After initialize, the first DancedWithBraumEvent completes the achievement, detaches its
 * listener so later dances are ignored, and reports it to AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes on the first dance with Braum. Only the base fields are saved.
/// </summary>
public class DanceWithBraumAchievement : BPRAchievement
{
	public DanceWithBraumAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.DanceWithBraum, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("dancewithbraum achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("dancewithbraum achievement, description"); }
	}
	
	override public void initialize()
	{
		// The initialized flag keeps repeated initialize calls from adding a second listener for
		// the same event.
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "DancedWithBraumEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed)
		{
			_completed = true;
			
			removeEventListeners();
			
			AchievementsManager.MarkAchievementCompleted(this, true);
		}
			
		return true;
	}
	
	protected override void removeEventListeners()
	{
		// The same handler that was added must be passed here for the listener to be removed.
		EventManager.instance.DetachListener( this, "DancedWithBraumEvent", onTick );
	}
}
