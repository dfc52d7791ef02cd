using UnityEngine;

/// <summary>
/// Completes when all the gold ever gathered (CurrencyManager's lifetime gold plus this game's gold)
/// reaches num. No count of its own is kept.
/// </summary>
public class CollectGoldAchievement : BPRAchievement
{
	public int num;
	
	public CollectGoldAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.CollectGold, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		get { return Localization.Get("collectgold achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("collectgold achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	int goldCollected
	{
		// This game's gold joins the lifetime total only when the game ends.
		get { return CurrencyManager.instance.lifetimeGold + CurrencyManager.instance.goldThisGame; }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GoldCollectedEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed)
		{
			if(goldCollected >= num)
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
		EventManager.instance.DetachListener( this, "GoldCollectedEvent", onTick );
	}

	override public float getProgress()
	{
		if(!completed && num > 1)
		{
			return Mathf.Min(100f, 100f*((float)goldCollected/(float)num));
		}
		
		return base.getProgress();
	}

	override public string getProgressString()
	{
		if(!completed)
		{
			return string.Format(Localization.Get("collectgold achievement, progress"), NumberFormatTool.FormattedNumber(Mathf.Min(goldCollected, num)), NumberFormatTool.FormattedNumber(num));
		}
		
		return base.getProgressString();
	}
}
