/*
 * Completes the first time a CaughtFlungPoroInAirEvent arrives after initialize has run, then
 * detaches its listener. It has no fields of its own, so loading, saving and deleting only do the
 * base work.
 */
using UnityEngine;

public class CatchFlungPoroInAirAchievement : BPRAchievement
{
	public CatchFlungPoroInAirAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.CatchFlungPoroInAir, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("grabflungporoinair achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("grabflungporoinair achievement, description"); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "CaughtFlungPoroInAirEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		// One event is enough. The check only ignores events that still arrive after completion.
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
		EventManager.instance.DetachListener( this, "CaughtFlungPoroInAirEvent", onTick );
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
	}
}
