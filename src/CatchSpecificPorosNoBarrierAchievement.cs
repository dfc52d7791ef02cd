/*
 * Two handlers share numDone: onTick raises it for each caught poro whose speed matches poroSpeed,
 * and onHit sets it back to 0 on every barrier hit. When numDone reaches num, the achievement
 * completes, both handlers are detached together and AchievementsManager is told. Because numDone
 * is saved and loaded like the other lasting counters, the run is not cleared between games.
 */
using UnityEngine;

/// <summary>
/// Counts caught poros of one special speed with no barrier hit in between; a barrier hit starts
/// the count again. numDone is saved, so the run carries across games.
/// </summary>
public class CatchSpecificPorosNoBarrierAchievement : BPRAchievement
{
	Enums.PoroSpeed poroSpeed;
	public int num;
	public int numDone;
	
	public CatchSpecificPorosNoBarrierAchievement( Enums.PoroSpeed l_poroSpeed, int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CatchSpecificPorosNoBarrier, title, l_isSecret )
	{
		poroSpeed = l_poroSpeed;
		num = l_num;
		numDone = 0;
	}

	override public string title
	{
		get { return Localization.Get("grabspecificporosnobarrier achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The description key ends with the speed's enum name in lower case, so each speed needs
		// its own localized string.
		get { return string.Format(Localization.Get("grabspecificporosnobarrier achievement, description - "+poroSpeed.ToString().ToLower()), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "SpecialSpeedPoroCaughtEvent", onTick );
			EventManager.instance.AddListener( this, "HitByBarrierEvent", onHit );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed && ( e as SpecialSpeedPoroCaughtEvent ).speed == poroSpeed)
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
	
	private bool onHit( IEvent e )
	{
		// Any barrier hit clears the run, whatever the poro speed; at 7 of 10, one hit makes the
		// next matching catch count as 1.
		numDone = 0;
		
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "SpecialSpeedPoroCaughtEvent", onTick );
		EventManager.instance.DetachListener( this, "HitByBarrierEvent", onHit );
	}

	override public float getProgress()
	{
		if(!completed && num > 1)
		{
			// This can drop back toward 0 after a barrier hit, since numDone is reset rather than
			// kept at its best.
			return 100f*((float)numDone/(float)num);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			return string.Format(Localization.Get("grabspecificporosnobarrier achievement, progress"), NumberFormatTool.FormattedNumber(numDone), NumberFormatTool.FormattedNumber(num));
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		// numDone is the fallback for the saved count, and the key uses the raw _title.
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
