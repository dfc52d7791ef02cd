using UnityEngine;

/// <summary>
/// One-shot: completes the first time a whole pirate gold drop is collected. Whether all of it was
/// collected is judged by whatever raises the event.
/// </summary>
public class CollectAllPirateGoldAchievement : BPRAchievement
{
	public CollectAllPirateGoldAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.CollectAllPirateGold, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("collectallpirategold achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("collectallpirategold achievement, description"); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "AllPirateGoldCollectedEvent", onTick );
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
		EventManager.instance.DetachListener( this, "AllPirateGoldCollectedEvent", onTick );
	}
}
