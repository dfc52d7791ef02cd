/*
 * Counts glittering poro catches toward num. Unlike the row-bump achievements, the count is kept
 * in numDone and saved with the achievement, so progress builds up across games and sessions. Each
 * PoroCaughtEvent is checked, and only catches flagged wasGlittering increment the count.
 */
using UnityEngine;

public class CatchGlitteringPorosAchievement : BPRAchievement
{
	public int num;
	/// <summary>
	/// Catches counted so far. It is saved under the key suffix "NumDone".
	/// </summary>
	public int numDone;
	
	public CatchGlitteringPorosAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchGlitteringPoros, title, l_isSecret )
	{
		num = l_num;
		numDone = 0;
	}

	override public string title
	{
		get { return Localization.Get("grabglitteringporos achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("grabglitteringporos achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "PoroCaughtEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		// Catches that were not glittering are skipped without touching updatedThisGame.
		if(!completed && ( e as PoroCaughtEvent ).wasGlittering)
		{
			numDone++;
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
		EventManager.instance.DetachListener( this, "PoroCaughtEvent", onTick );
	}

	override public float getProgress()
	{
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
			int currentCount = numDone;
			currentCount = (currentCount < 0 ? 0 : currentCount);
		
			return string.Format(Localization.Get("grabglitteringporos achievement, progress"), new string[] {NumberFormatTool.FormattedNumber(currentCount), NumberFormatTool.FormattedNumber(num)});
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		
		string key = "Achievement"+_title;
		num = SaveDataManager.instance.GetInt(key+"Num", num);
		// The count is restored from the save so that progress continues after a reload.
		numDone = SaveDataManager.instance.GetInt(key+"NumDone", numDone);
	}
	
	override public void saveSelf()
	{
		base.saveSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.SetInt(key+"Num", num, false );
		SaveDataManager.instance.SetInt(key+"NumDone", numDone, false );
	}
	
	override public void deleteSelf()
	{
		base.deleteSelf();
		
		string key = "Achievement"+_title;
		SaveDataManager.instance.DeleteKey(key+"Num");
		SaveDataManager.instance.DeleteKey(key+"NumDone");
	}
}
