/*
 * Completes after num rows are bumped without the player being stunned. Each PlayerStunnedEvent
 * moves startIndex to the current global row count. Each PoroBumpedEvent then compares rows bumped
 * since that point with num. startIndex is saved with the achievement, so a streak survives save
 * and load, and resetSelf zeroes it.
 */
using UnityEngine;

public class BumpRowsNoStunAchievement : BPRAchievement
{
	int num;
	
	/// <summary>
	/// The value of StatisticsManager.numRowsBumped at the last stun. Progress is counted from
	/// here.
	/// </summary>
	int startIndex;
	
	public BumpRowsNoStunAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.BumpRowsNoStun, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		get { return Localization.Get("bumpwithoutstun achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("bumpwithoutstun achievement, description"), new string[] {NumberFormatTool.FormattedNumber(num)}); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "PoroBumpedEvent", onTick );
			EventManager.instance.AddListener( this, "PlayerStunnedEvent", onStun );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed)
		{
			// For example, with a stun at 40 rows, 55 rows now and num 10, the difference is 15,
			// which completes the achievement.
			if(StatisticsManager.numRowsBumped-startIndex >= num)
			{
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
		}
			
		return true;
	}
	
	bool onStun( IEvent e )
	{
		// Resets the streak by moving the baseline, not by clearing a counter.
		startIndex = StatisticsManager.numRowsBumped;
		
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "PoroBumpedEvent", onTick );
		EventManager.instance.DetachListener( this, "PlayerStunnedEvent", onStun );
	}

	override public float getProgress()
	{
		// When num is 1, this falls back to the base result of 0 or 100, so there is no partial
		// value.
		if(!completed && num > 1)
		{
			return 100f*((float)(StatisticsManager.numRowsBumped-startIndex)/(float)num);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			int currentCount = StatisticsManager.numRowsBumped-startIndex;
			currentCount = (currentCount < 0 ? 0 : currentCount);
		
			return string.Format(Localization.Get("bumpwithoutstun achievement, multiple, progress"), new string[] {NumberFormatTool.FormattedNumber(currentCount), NumberFormatTool.FormattedNumber(num)});
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		
		string key = "Achievement"+_title;
		num = SaveDataManager.instance.GetInt(key+"Num", num);
		startIndex = SaveDataManager.instance.GetInt(key+"StartIndex", startIndex);
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.SetInt(key+"Num", num, false );
		SaveDataManager.instance.SetInt(key+"StartIndex", startIndex, false );
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.DeleteKey(key+"Num");
		SaveDataManager.instance.DeleteKey(key+"StartIndex");
	}
	
	override public void resetSelf()
	{
		base.resetSelf();
		
		startIndex = 0;
	}
}
