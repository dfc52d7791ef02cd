/*
 * After initialize, each VictoryEvent won while the current base champion matches adds one to
 * numDone. Reaching num completes the achievement, detaches the listener and reports it to
 * AchievementsManager; a shorter count only sets updatedThisGame. numDone is read, saved and
 * deleted under its own key alongside the base fields.
 */
using UnityEngine;

/// <summary>
/// Counts story mode victories won as one base champion, across games. numDone is saved.
/// </summary>
public class CompleteStoryModeAsCharacterAchievement : BPRAchievement
{
	Enums.BasePlayableChampions champion;
	public int num;
	public int numDone;
	
	/// <summary>
	/// numDone starts at zero and keeps that value until loadAchievement replaces it with the saved
	/// count.
	/// </summary>
	public CompleteStoryModeAsCharacterAchievement( string title, bool l_isSecret, Enums.BasePlayableChampions l_champion, int l_num ) : base( Enums.AchievementType.CompleteStoryModeAsCharacter, title, l_isSecret )
	{
		champion = l_champion;
		num = l_num;
		numDone = 0;
	}

	override public string title
	{
		get { return Localization.Get("completestorymodeascharacter achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		// The description key ends with the lowercased champion name, so each base champion needs
		// its own localized text.
		get { return string.Format(Localization.Get("completestorymodeascharacter achievement, description - "+champion.ToString().ToLower()), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "VictoryEvent", onVictory );
			initialized = true;
		}
	}
	
	private bool onVictory( IEvent e )
	{
		// The champion is read when the event is delivered, the frame after the victory card queued it.
		if(!completed && ChampionManager.instance.currentBaseChampion == champion)
		{
			numDone++;
			// With num 3, the third matching victory makes numDone 3, which completes the
			// achievement.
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
		EventManager.instance.DetachListener( this, "VictoryEvent", onVictory );
	}

	override public float getProgress()
	{
		// A num of 1 or less falls through to the base result, since a single victory has no
		// partial step.
		if(!completed && num > 1)
		{
			// With numDone 2 and num 5 this gives 40.
			return 100f*((float)numDone/(float)num);
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed && num > 1)
		{
			return string.Format(Localization.Get("completestorymodeascharacter achievement, progress"), NumberFormatTool.FormattedNumber(numDone), NumberFormatTool.FormattedNumber(num));
		}
		
		return base.getProgressString();
	}
	
	override protected void loadAchievement()
	{
		base.loadAchievement();
		// The key is built from the raw _title, not the localized title, and the current numDone
		// is the default when nothing is saved.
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
