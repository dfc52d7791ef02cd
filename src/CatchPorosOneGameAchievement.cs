/*
 * GameStartedEvent zeroes numThisGame and each PoroCaughtEvent raises it. Once it reaches num, the
 * achievement completes, detaches both handlers and reports to AchievementsManager. Unlike the
 * lasting counters, it has no progress or save overrides.
 */
using UnityEngine;

/// <summary>
/// Completes when num poros are caught within a single game. The count is kept in memory only and
/// cleared at each game start.
/// </summary>
public class CatchPorosOneGameAchievement : BPRAchievement
{
	int num;
	
	/// <summary>
	/// Starts at 0, so catches before the first GameStartedEvent still count toward the first game.
	/// </summary>
	int numThisGame;
	
	public CatchPorosOneGameAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchPorosOneGame, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		get { return Localization.Get("grabporosonegame achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("grabporosonegame achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );
			EventManager.instance.AddListener( this, "PoroCaughtEvent", onCatch );
			initialized = true;
		}
	}
	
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
			// With num 30, the thirtieth catch since the last game start completes it; after that,
			// completion and the detached handlers stop further counting.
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
	}
}
