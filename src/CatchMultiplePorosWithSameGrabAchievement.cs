/*
 * Completes the first time a MultiplePorosCaughtEvent arrives after initialize has registered the
 * handler. The handler then detaches itself and reports to AchievementsManager. No extra state is
 * kept, so the persistence overrides only call the base.
 */
using UnityEngine;

public class CatchMultiplePorosWithSameGrabAchievement : BPRAchievement
{
	public CatchMultiplePorosWithSameGrabAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.CatchMultiplePorosSameGrab, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("grabmultipleporossamegrab achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("grabmultipleporossamegrab achievement, description"); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "MultiplePorosCaughtEvent", onTick );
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
		EventManager.instance.DetachListener( this, "MultiplePorosCaughtEvent", onTick );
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
