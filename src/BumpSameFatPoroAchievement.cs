/*
 * Completes when one fat poro is bumped num times within a single game. Counts are kept per poro
 * ID in a dictionary. GameStartedEvent clears that dictionary, and PoroBumpedEvent increments it.
 * The counts are never saved, so a game interrupted by a reload starts again from zero.
 */
using UnityEngine;

using System.Collections.Generic;

public class BumpSameFatPoroAchievement : BPRAchievement
{
	int num;
	
	/// <summary>
	/// Maps a poro ID to how many times it has been bumped in the current game.
	/// </summary>
	Dictionary<int, int> currentBumpInfo;
	
	public BumpSameFatPoroAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.BumpSameFatPoro, title, l_isSecret )
	{
		num = l_num;
		
		currentBumpInfo = new Dictionary<int, int>();
	}

	override public string title
	{
		get { return Localization.Get("bumpsamefatporo achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("bumpsamefatporo achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );			
			EventManager.instance.AddListener( this, "PoroBumpedEvent", onBump );
			initialized = true;
		}
	}
	
	private bool onNewGame( IEvent e )
	{
		currentBumpInfo.Clear();
		
		return true;
	}
	
	private bool onBump( IEvent e )
	{
		if(!completed)
		{
			bool shouldMarkAchievementAsComplete = false;
			
			// Bumps of any other special type are ignored.
			if( ( e as PoroBumpedEvent ).type == Enums.SpecialPoroType.Fat )
			{
				List<int> IDs = ( e as PoroBumpedEvent ).IDs;
				// One event can carry several IDs, and each one counts once.
				for( int i = 0; i < IDs.Count; i++ )
				{
					if(!currentBumpInfo.ContainsKey( IDs[i] ))
					{
						// The entry starts at 0 so that the increment below gives 1 on the first
						// bump.
						currentBumpInfo.Add( IDs[i], 0 );
					}
					currentBumpInfo[IDs[i]]++;
					if( currentBumpInfo[IDs[i]] >= num )
					{
						shouldMarkAchievementAsComplete = true;
						// Stops at the first ID to reach num. IDs later in the same event are not
						// counted, which makes no difference once the achievement completes.
						break;
					}
				}
			}
			if( shouldMarkAchievementAsComplete )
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
		EventManager.instance.DetachListener( this, "PoroBumpedEvent", onBump );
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
