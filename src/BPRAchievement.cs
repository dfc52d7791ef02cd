/*
 * Defines the base achievement that every achievement type in this document inherits: a raw title,
 * a type, a secret flag and a completed flag, with a per-instance ID taken from a shared counter.
 * Subclasses override initialize to register event handlers, and override removeEventListeners to
 * detach those same handlers. They also extend loadAchievement, saveSelf and deleteSelf with their
 * own fields. Every save key starts with "Achievement" plus the raw, unlocalized title. Changing a
 * title therefore moves all of that achievement's stored data to new keys.
 */
using UnityEngine;

public class BPRAchievement : IEventListener
{
	const string ACHIEVEMENT_PREFIX = "com.cyvevel.bpr";
	/// <summary>
	/// Shared by all subclasses, so IDs follow construction order across every achievement type.
	/// </summary>
	protected static int achievementCount;
	
	protected string _title;
	protected Enums.AchievementType _type;
	bool _isSecret;
	protected bool _completed;
	protected string _text;
	protected bool initialized;
	
	protected int ID;

	public bool newlyComplete;
	public bool updatedThisGame;
	
	public BPRAchievement( Enums.AchievementType l_type, string l_title, bool l_isSecret = false )
	{
		type = l_type;
		title = l_title;
		isSecret = l_isSecret;
		completed = false;
		ID = achievementCount;
		achievementCount++;
		
		newlyComplete = false;
		updatedThisGame = false;
	}
	
	/// <summary>
	/// Looks up the raw title as a localization key. Save keys and IDs keep using the raw _title.
	/// </summary>
	virtual public string title
	{
		get { return Localization.Get(_title); }
		protected set { _title = value; }
	}
	
	public string socialGamingID
	{
		get
		{
			// Spaces become underscores, and apostrophes and parentheses are dropped. For example,
			// "Poro Pal (Gold)" becomes the prefix plus ".Poro_Pal_Gold".
			string title = ACHIEVEMENT_PREFIX+'.'+_title.Replace(" ", "_").Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty);
			
			if(Constants.instance.GOOGLE_PLAY_ACHIEVEMENT_IDS.ContainsKey(title))
			{
				return Constants.instance.GOOGLE_PLAY_ACHIEVEMENT_IDS[title];
			}
			else
			{
				Debug.Log("attempted ID \" "+title+"\" not found");
				// An unmapped title falls back to the built string itself, so callers always get a
				// non-null ID.
				return title;
			}
		}
	}

	public Enums.AchievementType type
	{
		get { return _type; }
		protected set { _type = value; }
	}
	
	public bool isSecret
	{
		get { return _isSecret; }
		protected set { _isSecret = value; }
	}

	public bool completed
	{
		get { return _completed; }
		set { _completed = value; }
	}
	
	virtual public string text
	{
		get { return "Complete an achievement."; }
	}
	
	virtual public void initialize()
	{
		
	}
	
	virtual public void cleanup()
	{
		if(initialized)
		{
			removeEventListeners();
			initialized = false;
		}
	}

	virtual protected void removeEventListeners()
	{
		
	}
	
	/// <summary>
	/// The base progress is all or nothing: 100 once completed, otherwise 0. Subclasses that track
	/// counts override this.
	/// </summary>
	virtual public float getProgress()
	{
		if(_completed)
		{
			return 100f;
		}
		
		return 0f;
	}
	
	virtual public string getProgressString()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Subclasses receive events through the delegates they register, not through this interface
	/// method.
	/// </summary>
	bool IEventListener.HandleEvent( IEvent evt )
	{
		return true;
	}
	
	/// <summary>
	/// Without an argument, a blank achievement of type None is created and filled from save data.
	/// Because loadAchievement is virtual, a subclass instance passed in also reads its own extra
	/// fields.
	/// </summary>
	static public BPRAchievement populateAchievement( BPRAchievement l_achievement=null )
	{
		if( l_achievement == null )
			l_achievement = new BPRAchievement(Enums.AchievementType.None, string.Empty, false);
		
		l_achievement.loadAchievement();
		
		return l_achievement;
	}
	
	virtual protected void loadAchievement()
	{
		// The key is built from _title before title is reassigned below, so every read uses the
		// same prefix.
		string key = "Achievement"+_title;
		type = SaveDataManager.instance.GetEnumType<Enums.AchievementType>(key+"Type", type);
		
		title = SaveDataManager.instance.GetString(key+"Title", _title);
		completed = SaveDataManager.instance.GetBool(key+"Completed", completed);
		isSecret = SaveDataManager.instance.GetBool(key+"IsSecret", isSecret);
	}
	
	virtual public void saveSelf()
	{
		string key = "Achievement"+_title;
		SaveDataManager.instance.SetEnumType<Enums.AchievementType>(key+"Type", type, false);
		
		SaveDataManager.instance.SetString(key+"Title", _title, false);
		SaveDataManager.instance.SetBool(key+"Completed", completed, false);
		SaveDataManager.instance.SetBool(key+"IsSecret", isSecret, false);
	}
	
	virtual public void deleteSelf()
	{
		string key = "Achievement"+_title;
		SaveDataManager.instance.DeleteKey(key+"Type");
		
		SaveDataManager.instance.DeleteKey(key+"Title");
		SaveDataManager.instance.DeleteKey(key+"Completed");
		SaveDataManager.instance.DeleteKey(key+"IsSecret");
	}
	
	/// <summary>
	/// Only in-memory state changes here. Stored data stays as it was until saveSelf runs.
	/// </summary>
	virtual public void resetSelf()
	{
		completed = false;
		initialized = false;
		removeEventListeners();
	}
	
	virtual public string iconName( bool unlocked )
	{
		// For example, "Poro Pal (Gold)" gives "achievement_poro_pal_gold" when unlocked, and
		// "achievement_locked" otherwise.
		return string.Format("achievement_{0}", new string[] {unlocked ? _title.Replace(" ", "_").Replace("'", string.Empty).Replace("(", string.Empty).Replace(")", string.Empty).ToLower() : "locked"});
	}
}
