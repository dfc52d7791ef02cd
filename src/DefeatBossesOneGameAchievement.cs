/*
 * After initialize, GameStartedEvent resets numThisGame and each BossDefeatedEvent adds one to it.
 * Reaching num completes the achievement, detaches both listeners and reports it to
 * AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// Completes when num bosses are defeated within a single game. The count is kept in memory only and
/// cleared at each game start.
/// </summary>
public class DefeatBossesOneGameAchievement : BPRAchievement
{
	int num;
	
	/// <summary>
	/// numThisGame is never saved, so a game left unfinished loses its count.
	/// </summary>
	int numThisGame;
	
	public DefeatBossesOneGameAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.DefeatBossesOneGame, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		get { return Localization.Get("defeatbossesonegame achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("defeatbossesonegame achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );
			EventManager.instance.AddListener( this, "BossDefeatedEvent", onDefeat );
			initialized = true;
		}
	}
	
	private bool onNewGame( IEvent e )
	{
		numThisGame = 0;
		
		return true;
	}
	
	private bool onDefeat( IEvent e )
	{
		if(!completed)
		{
			// Every boss type counts, and a boss defeated twice in one game counts twice. With num
			// 3, the third defeat completes the achievement.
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
		// Both listeners go, so later game starts no longer reset the count.
		EventManager.instance.DetachListener( this, "GameStartedEvent", onNewGame );
		EventManager.instance.DetachListener( this, "BossDefeatedEvent", onDefeat );
	}
}
