/*
 * Switches the leaderboard window between its global and friends panels. All the switching happens
 * in the static showFriends setter: the button for the mode now shown is disabled, and only that
 * mode's panel is active. The setter uses static references, so PopulateFields must fill them
 * first, which OnEnable does before resetting to global. Both click handlers also reset the scroll
 * bar value to 0.
 */
using UnityEngine;


/* <description>
 * Controls changes to what the leaderboard window displays, like global, friends, and all-time versus today
 * </description>
 */
public class LeaderboardScreenWindowManager : MonoBehaviour {
	private static bool _showFriends;
	public static bool showFriends {
		get {
			return _showFriends;
		}
		set {
			_showFriends = value;
			
			// A button is disabled while its own mode is showing, e.g. showFriends true leaves
			// only the global button clickable.
			globalButton.isEnabled = _showFriends;
			friendsButton.isEnabled = !_showFriends;
			globalPanel.SetActive(!_showFriends);
			friendsPanel.SetActive(_showFriends);
		}
	}

	/// <summary>
	/// These are static, so they hold the objects found by the window that was enabled most
	/// recently.
	/// </summary>
	private static UIImageButton globalButton;
	private static UIImageButton friendsButton;
	private static GameObject globalPanel;
	private static GameObject friendsPanel;

	private static UIScrollBar scrollBar;

	private void OnEnable() {
		PopulateFields();
		showFriends = false;
	}
	
	private void PopulateFields() {
		Transform panel = transform;

		Transform buttons = panel.FindChild("type buttons");
		globalButton = buttons.FindChild("global button").GetComponent<UIImageButton>();
		friendsButton = buttons.FindChild("friends button").GetComponent<UIImageButton>();
		
		globalPanel = panel.FindChild("global panel").gameObject;
		friendsPanel = panel.FindChild("friends panel").gameObject;

		scrollBar = panel.FindChild("scroll bar area").FindChild("scroll bar").GetComponent<UIScrollBar>();
	}
	
	public void ClickGlobal() {
		showFriends = false;
		scrollBar.value = 0f;
	}
	public void ClickFriends() {
		showFriends = true;
		scrollBar.value = 0f;
	}
}
