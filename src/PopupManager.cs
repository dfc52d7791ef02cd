using UnityEngine;

/// <summary>
/// Keeps which popup and which secondary popup are up. Setting one shows that popup's object from
/// the scene's PopupCollection and hides the other popups of its kind; None hides them all.
/// </summary>
public class PopupManager : MonoBehaviour
{
	private static PopupManager mInstance;

	public static PopupManager instance
	{
		get
		{
			return mInstance;
		}
	}

	private Enums.PopupType _currentPopup;
	private Enums.SecondaryPopupType _currentSecondaryPopup;

	public Enums.PopupType currentPopup
	{
		get
		{
			return _currentPopup;
		}
		set
		{
			_currentPopup = value;
			if(PopupCollection.instance != null)
			{
				ShowOnly(PopupCollection.instance.getAllPopups(), (int)value - 1);
			}
		}
	}

	public Enums.SecondaryPopupType currentSecondaryPopup
	{
		get
		{
			return _currentSecondaryPopup;
		}
		set
		{
			_currentSecondaryPopup = value;
			if(PopupCollection.instance != null)
			{
				ShowOnly(PopupCollection.instance.getAllSecondaryPopups(), (int)value - 1);
			}
		}
	}

	void Awake()
	{
		mInstance = this;
	}

	/// <summary>
	/// The popup types list their popups in PopupCollection's order after None, so a type's value
	/// less one is its index. One object may stand for two types; it stays shown. Only the popup's own
	/// object is switched, so the children that the popup hides itself stay hidden.
	/// </summary>
	void ShowOnly(GameObject[] l_popups, int l_index)
	{
		GameObject shown = (l_index >= 0 && l_index < l_popups.Length) ? l_popups[l_index] : null;
		for(int i = 0; i < l_popups.Length; i++)
		{
			if(l_popups[i] != null && l_popups[i] != shown)
			{
				l_popups[i].SetActive(false);
			}
		}
		if(shown != null)
		{
			shown.SetActive(true);
		}
	}
}
