/*
 * Completes when the same powerup object is bumped num times in one game. Counts are keyed by the
 * GameObject instance. They are cleared when a game starts, and an entry is dropped when
 * PowerupLostEvent reports that powerup. Nothing about the counts is saved. No progress override
 * exists, so progress shows as 0 or 100.
 */
using UnityEngine;

using System.Collections.Generic;

public class BumpSamePowerupAchievement : BPRAchievement
{
	int num;
	
	/// <summary>
	/// Keyed by GameObject, so two different powerups of the same kind are counted separately.
	/// </summary>
	Dictionary<GameObject, int> currentBumpInfo;
	
	public BumpSamePowerupAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.BumpSamePowerup, title, l_isSecret )
	{
		num = l_num;
		
		currentBumpInfo = new Dictionary<GameObject, int>();
	}

	override public string title
	{
		get { return Localization.Get("bumpsamepowerup achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("bumpsamepowerup achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );			
			EventManager.instance.AddListener( this, "PowerupBumpedEvent", onBump );
			EventManager.instance.AddListener( this, "PowerupLostEvent", onLost );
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
			
			GameObject p = ( e as PowerupBumpedEvent ).powerup;
			if(!currentBumpInfo.ContainsKey( p ))
			{
				currentBumpInfo.Add( p, 0 );
			}
			currentBumpInfo[p]++;
			// For example, with num 3 the third bump of the same object completes the achievement.
			if( currentBumpInfo[p] >= num )
			{
				shouldMarkAchievementAsComplete = true;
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
	
	private bool onLost( IEvent e )
	{
		if(!completed)
		{
			GameObject p = ( e as PowerupLostEvent ).powerup;
			if(currentBumpInfo.ContainsKey( p ))
			{
				// A lost powerup loses its count. If the same object is bumped again later, it
				// starts from 1.
				currentBumpInfo.Remove( p );
			}
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "GameStartedEvent", onNewGame );
		EventManager.instance.DetachListener( this, "PowerupBumpedEvent", onBump );
		EventManager.instance.DetachListener( this, "PowerupLostEvent", onLost );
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
