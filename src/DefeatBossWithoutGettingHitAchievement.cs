using UnityEngine;

/// <summary>
/// Completes when its boss is defeated with no hit by that boss's attacks during the fight. Hits by
/// other bosses do not count. The hit flag is kept in memory only and cleared at each game start and
/// each defeat of the boss.
/// </summary>
public class DefeatBossWithoutGettingHitAchievement : BPRAchievement
{
	Enums.BossType boss;
	
	bool wasHit;
	
	public DefeatBossWithoutGettingHitAchievement( Enums.BossType l_boss, string title, bool l_isSecret ) : base( Enums.AchievementType.DefeatBossWithoutGettingHit, title, l_isSecret )
	{
		boss = l_boss;
	}

	override public string title
	{
		get { return Localization.Get("defeatbosswithoutgettinghit achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return Localization.Get("defeatbosswithoutgettinghit achievement, description - "+boss.ToString().ToLower()); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GameStartedEvent", onNewGame );
			EventManager.instance.AddListener( this, "HitByBossAttackEvent", onHit );
			EventManager.instance.AddListener( this, "BossDefeatedEvent", onDefeat );
			initialized = true;
		}
	}
	
	private bool onNewGame( IEvent e )
	{
		wasHit = false;
		
		return true;
	}
	
	private bool onHit( IEvent e )
	{
		if(( e as HitByBossAttackEvent ).boss == boss)
		{
			wasHit = true;
		}
		
		return true;
	}
	
	private bool onDefeat( IEvent e )
	{
		if(!completed && ( e as BossDefeatedEvent ).boss == boss)
		{
			if(!wasHit)
			{
				_completed = true;
				
				removeEventListeners();
				
				AchievementsManager.MarkAchievementCompleted(this, true);
			}
			// The next fight with this boss starts clean.
			wasHit = false;
		}
			
		return true;
	}

	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "GameStartedEvent", onNewGame );
		EventManager.instance.DetachListener( this, "HitByBossAttackEvent", onHit );
		EventManager.instance.DetachListener( this, "BossDefeatedEvent", onDefeat );
	}
}
