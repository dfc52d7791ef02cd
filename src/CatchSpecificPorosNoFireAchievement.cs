/*
 * onTick raises numDone for each SpecialPoroCaughtEvent of poroType, and onHit clears it for a
 * HitByPoroEffectEvent of that same type, so the two handlers share one run. Reaching num
 * completes the achievement, detaches both handlers and reports to AchievementsManager. The fire
 * condition comes only from the type given to the constructor and from the localization keys.
 */
using UnityEngine;

/// <summary>
/// Counts caught poros of one special type with no hit by that type's effect (getting burned) in
/// between; a hit starts the count again. numDone is saved, so the run carries across games.
/// </summary>
public class CatchSpecificPorosNoFireAchievement : BPRAchievement
{
	Enums.SpecialPoroType poroType;
	public int num;
	public int numDone;
	
	public CatchSpecificPorosNoFireAchievement( Enums.SpecialPoroType l_poroType, int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchSpecificPorosNoFire, title, l_isSecret )
	{
		poroType = l_poroType;
		num = l_num;
		numDone = 0;
	}

	override public string title
	{
		get { return Localization.Get("grabspecificporosnofire achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("grabspecificporosnofire achievement, description - "+poroType.ToString().ToLower()), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "SpecialPoroCaughtEvent", onTick );
			EventManager.instance.AddListener( this, "HitByPoroEffectEvent", onHit );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed && ( e as SpecialPoroCaughtEvent ).type == poroType)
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
				// Set only when a catch adds progress without finishing; the completing catch goes
				// to AchievementsManager instead.
				updatedThisGame = true;
			}
		}
			
		return true;
	}
	
	private bool onHit( IEvent e )
	{
		// Only hits whose type equals poroType reset the run; at 4 of 5, a matching hit drops
		// numDone to 0, while a hit of another type leaves it at 4.
		if(( e as HitByPoroEffectEvent ).type == poroType)
		{
			numDone = 0;
		}
		
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "SpecialPoroCaughtEvent", onTick );
		EventManager.instance.DetachListener( this, "HitByPoroEffectEvent", onHit );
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
			return string.Format(Localization.Get("grabspecificporosnofire achievement, progress"), NumberFormatTool.FormattedNumber(numDone), NumberFormatTool.FormattedNumber(num));
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		// The count is stored under the raw _title, so changing a title changes the key it is read
		// from, with numDone as the fallback.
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
