/*
 * Completes once a global counter of bumped rows reaches a target. On each PoroBumpedEvent the
 * handler compares StatisticsManager.numRowsBumped with num. Because that counter lives elsewhere,
 * only num is saved here, and progress is read live from the counter.
 */
using UnityEngine;

public class BumpRowsAchievement : BPRAchievement
{
	public int num;
	
	public BumpRowsAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.BumpRows, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		// The raw title is lowercased and its "!" removed before being appended to a fixed
		// localization key.
		get { return Localization.Get("bumpporos achievement, multiple, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("bumpporos achievement, multiple, description"), new string[] {NumberFormatTool.FormattedNumber(num)}); }
	}
	
	override public void initialize()
	{
		// The guard stops a second call from registering the handler twice.
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "PoroBumpedEvent", onTick );
			initialized = true;
		}
	}
	
	bool onTick( IEvent e )
	{
		if(!completed)
		{
			if(StatisticsManager.numRowsBumped >= num)
			{
				// Sets the field directly. The listener is then detached so that later bumps do
				// nothing before the manager is told.
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
			else
			{
				// Marks that progress moved during this game without completing.
				updatedThisGame = true;
			}
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "PoroBumpedEvent", onTick );
	}

	override public float getProgress()
	{
		if(!completed)
		{
			// For example, 25 rows with num 100 gives 25.
			return 100f*((float)StatisticsManager.numRowsBumped/(float)num);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			int currentCount = StatisticsManager.numRowsBumped;
			// A negative counter is shown as 0.
			currentCount = (currentCount < 0 ? 0 : currentCount);
		
			return string.Format(Localization.Get("bumpporos achievement, multiple, progress"), new string[] {NumberFormatTool.FormattedNumber(currentCount), NumberFormatTool.FormattedNumber(num)});
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		
		string key = "Achievement"+_title;
		num = SaveDataManager.instance.GetInt(key+"Num", num);
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.SetInt(key+"Num", num, false );
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.DeleteKey(key+"Num");
	}
}
