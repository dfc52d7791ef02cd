using UnityEngine;

/// <summary>
/// Completes when num poros are caught within a single game with no stun in between. The count is
/// kept in memory only and cleared at each game start and each stun.
/// </summary>
public class CatchPorosOneGameNoStunAchievement : BPRAchievement
{
	int num;
	
	int numThisGame;
	
	public CatchPorosOneGameNoStunAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchPorosOneGameNoStun, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		get { return Localization.Get("grabporosonegamenostun achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("grabporosonegamenostun achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );
			EventManager.instance.AddListener( this, "PoroCaughtEvent", onCatch );
			EventManager.instance.AddListener( this, "PlayerStunnedEvent", onNewGame );
			initialized = true;
		}
	}
	
	// Also the stun handler: a stun starts the count again.
	private bool onNewGame( IEvent e )
	{
		numThisGame = 0;
		
		return true;
	}
	
	private bool onCatch( IEvent e )
	{
		if(!completed)
		{
			numThisGame++;
			if(numThisGame >= num)
			{
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "GameStartedEvent", onNewGame );
		EventManager.instance.DetachListener( this, "PoroCaughtEvent", onCatch );
		EventManager.instance.DetachListener( this, "PlayerStunnedEvent", onNewGame );
	}
}
