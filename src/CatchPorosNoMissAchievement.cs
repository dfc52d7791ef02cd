/*
 * inArea and numInARow are set by the level-start handler, cleared by misses and raised by
 * catches. Once numInARow reaches num, the achievement completes, detaches all three handlers and
 * reports to AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// Completes when num poros are caught in a row, with no miss, in one area. The run is kept in
/// memory only: it starts again at each miss and each level start.
/// </summary>
public class CatchPorosNoMissAchievement : BPRAchievement
{
	int num;
	Enums.BackgroundAreas area;
	
	/// <summary>
	/// Stays false until the first LevelStartedEvent, so catches before any level has started do
	/// not count.
	/// </summary>
	bool inArea;
	int numInARow;
	
	public CatchPorosNoMissAchievement( int l_num, Enums.BackgroundAreas l_area, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchPorosNoMiss, title, l_isSecret )
	{
		num = l_num;
		area = l_area;
	}

	override public string title
	{
		get { return Localization.Get("grabporosnomiss achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The description key ends with the area's enum name in lower case, so each area needs its
		// own localized string.
		get { return string.Format(Localization.Get("grabporosnomiss achievement, description - "+area.ToString().ToLower()), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "LevelStartedEvent", onLevel );
			EventManager.instance.AddListener( this, "PoroMissedEvent", onMiss );
			EventManager.instance.AddListener( this, "PoroCaughtEvent", onCatch );
			initialized = true;
		}
	}
	
	private bool onLevel( IEvent e )
	{
		inArea = ( e as LevelStartedEvent ).area == area;
		numInARow = 0;
		
		return true;
	}
	
	private bool onMiss( IEvent e )
	{
		// A miss clears the run whatever the area, though only catches in the chosen area raise
		// it.
		numInARow = 0;
		
		return true;
	}
	
	private bool onCatch( IEvent e )
	{
		if(!completed && inArea)
		{
			numInARow++;
			if(numInARow >= num)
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
		EventManager.instance.DetachListener( this, "LevelStartedEvent", onLevel );
		EventManager.instance.DetachListener( this, "PoroMissedEvent", onMiss );
		EventManager.instance.DetachListener( this, "PoroCaughtEvent", onCatch );
	}
}
