using UnityEngine;

/// <summary>
/// One-shot: completes when a collected life brings the lives to Constants.MAX_LIVES.
/// </summary>
public class CollectMaxHeartsAchievement : BPRAchievement
{
	public CollectMaxHeartsAchievement( string title, bool l_isSecret ) : base( Enums.AchievementType.CollectMaxHearts, title, l_isSecret )
	{
	}

	override public string title
	{
		get { return Localization.Get("collectmaxhearts achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("collectmaxhearts achievement, description"), NumberFormatTool.FormattedNumber(Constants.instance.MAX_LIVES)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "LifeCollectedEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		// Lives are read when the event is delivered, the frame after the life was added.
		if(!completed && HealthManager.instance.lives >= Constants.instance.MAX_LIVES)
		{
			_completed = true;
			
			removeEventListeners();
			
			AchievementsManager.MarkAchievementCompleted(this, true);
		}
			
		return true;
	}
	
	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "LifeCollectedEvent", onTick );
	}
}
