/*
 * Watches the ghost count: initialize registers onTick once under the GhostsOnScreenEvent class
 * name, so it must run before any count is noticed. The first event reporting at least num ghosts
 * completes the achievement, detaches the handler and reports it to AchievementsManager.
 */
using UnityEngine;

/// <summary>
/// One-shot: completes when num ghost poros are on screen at once. Only the base fields are saved.
/// </summary>
public class FillScreenWithGhostsAchievement : BPRAchievement
{
	int num;
	
	public FillScreenWithGhostsAchievement( int l_num, string title, bool l_isSecret ) : base( Enums.AchievementType.FillScreenWithGhosts, title, l_isSecret )
	{
		num = l_num;
	}

	override public string title
	{
		// The localization key uses the stored title lower-cased with "!" removed, so a title
		// "Boo!" looks up "fillscreenwithghosts achievement, title - boo".
		get { return Localization.Get("fillscreenwithghosts achievement, title - "+_title.ToLower().Replace("!", string.Empty)); }
		protected set { _title = value; }
	}
	
	override public string text
	{
		get { return string.Format(Localization.Get("fillscreenwithghosts achievement, description"), NumberFormatTool.FormattedNumber(num)); }
	}
	
	override public void initialize()
	{
		if(!initialized)
		{
			EventManager.instance.AddListener( this, "GhostsOnScreenEvent", onTick );
			initialized = true;
		}
	}
	
	private bool onTick( IEvent e )
	{
		if(!completed && ( e as GhostsOnScreenEvent ).num >= num)
		{
			_completed = true;
			
			removeEventListeners();
			
			AchievementsManager.MarkAchievementCompleted(this, true);
		}
			
		return true;
	}
	
	protected override void removeEventListeners()
	{
		EventManager.instance.DetachListener( this, "GhostsOnScreenEvent", onTick );
	}
}
