/*
 * Adds up minions punched until numDone reaches num: initialize registers onTick once for
 * MinionsPunchedEvent, and onTick adds each event's count. On reaching the goal it completes,
 * detaches and reports to AchievementsManager; short of it, it only flags updatedThisGame. The
 * count persists under a key built from the raw title, written by saveSelf, read by
 * loadAchievement and removed by deleteSelf.
 */
using UnityEngine;

/// <summary>
/// Counts minions punched, across games; a punch that hits several counts each. numDone is saved.
/// </summary>
public class PunchMinionsAchievement : BPRAchievement
{
	public int num;
	public int numDone;
	
	public PunchMinionsAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.PunchMinions, title, l_isSecret )
	{
		num = l_num;
		numDone = 0;
	}

	override public string title
	{
		get { return Localization.Get("punchminions achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("punchminions achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "MinionsPunchedEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed)
		{
			numDone += ( e as MinionsPunchedEvent ).num;
			// One punch may overshoot the goal: numDone 9 plus 3 with num 10 gives 12 and
			// completes.
			if(numDone >= num)
			{
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
			else
			{
				updatedThisGame = true;
			}
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "MinionsPunchedEvent", onTick );
	}

	override public float getProgress()
	{
		// With num 50 and numDone 20, progress is 40; a num of 1 or less falls to the base value,
		// which also avoids dividing by zero.
		if(!completed && num > 1)
		{
			return 100f*((float)numDone/(float)num);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			return string.Format(Localization.Get("punchminions achievement, progress"), NumberFormatTool.FormattedNumber(numDone), NumberFormatTool.FormattedNumber(num));
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		// Keeps the in-memory count when no value is saved under the key.
		numDone = SaveDataManager.instance.GetInt("Achievement"+_title+"NumDone", numDone);
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
		SaveDataManager.instance.SetInt("Achievement"+_title+"NumDone", numDone, false );
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
		SaveDataManager.instance.DeleteKey("Achievement"+_title+"NumDone");
	}
}
