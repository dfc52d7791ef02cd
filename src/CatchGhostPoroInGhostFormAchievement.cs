/*
 * Completes the first time a GhostPoroCaughtInGhostFormEvent arrives after initialize has
 * registered the handler. The handler detaches itself before reporting completion. With no extra
 * state, the load, save and delete overrides just pass through to the base.
 */
using UnityEngine;

public class CatchGhostPoroInGhostFormAchievement : BPRAchievement
{
	public CatchGhostPoroInGhostFormAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.CatchGhostPoroInGhostForm, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("grabghostporoinghostform achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("grabghostporoinghostform achievement, description"); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GhostPoroCaughtInGhostFormEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		// One event is enough. The completed check ignores any events that arrive later.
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
		EventManager.instance.DetachListener( this, "GhostPoroCaughtInGhostFormEvent", onTick );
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
