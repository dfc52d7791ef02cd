using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds the objects that the scenes would hold (scenes are not written): only what the scripts
/// look up, blank where art would be.
/// </summary>
public static class Scenes
{
	public static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if(parent != null)
		{
			go.transform.parent = parent;
		}
		return go;
	}

	/// <summary>
	/// The engine's part at start: registers the title and setup screens' builders and builds the preloader scene.
	/// </summary>
	public static void Start()
	{
		Engine.RegisterLevel(Constants.instance.TITLE_SCREEN_INDEX, BuildTitle);
		Engine.RegisterLevel(Constants.instance.SETUP_SCREEN_INDEX, BuildSetup);
		BuildPreloader();
	}

	static void BuildPreloader()
	{
		GameObject doors = Make("screen transition", null, false);
		foreach(string half in new[] { "left half", "right half" })
		{
			TweenPosition tween = Make(half, doors.transform).AddComponent<TweenPosition>();
			tween.duration = 0.3f;
			tween.enabled = false;
		}
		Make("logo", doors.transform).AddComponent<UISprite>();
		Make("progress bar", doors.transform).AddComponent<UIProgressBar>();
		doors.AddComponent<BoxCollider>().enabled = false;
		ScreenTransitionManager transition = doors.AddComponent<ScreenTransitionManager>();
		transition.timeToWaitAfterDoorsCloseToTransition = 0.2f;
		// The preloader shows the loading screen behind closed doors.
		transition.doorsAreClosed = true;
		doors.SetActive(true);

		PopupCollection popups = Make("popups").AddComponent<PopupCollection>();
		popups.confirmDialoguePopup = WarningPanel(popups.transform);
		popups.confirmMessagePopup = Make("confirm message", popups.transform);
		Make("text", popups.confirmMessagePopup.transform).AddComponent<UILabel>();

		GameObject preloader = Make("preloader", null, false);
		CreateUniversalManagersScript start = preloader.AddComponent<CreateUniversalManagersScript>();
		start.enabled = false;
		string file = Path.Combine(AppContext.BaseDirectory, "Localization", "en_US.txt");
		start.localizationFiles = new[] { new TextAsset("en_US", File.ReadAllBytes(file)) };
		preloader.AddComponent<ExpansionFileManager>();
		PreloaderCheckToLoadGameBehavior check = preloader.AddComponent<PreloaderCheckToLoadGameBehavior>();
		check.enabled = false;
		check.minDisplayTime = 1f;
		preloader.SetActive(true);
	}

	/// <summary>
	/// The back key on the title screen warns through the panel and opens the options.
	/// </summary>
	static void BuildTitle()
	{
		PopupCollection popups = Make("popups").AddComponent<PopupCollection>();
		popups.progressWarningSecondaryPopup = WarningPanel(popups.transform);
		popups.optionsPopup = Make("options", popups.transform);
	}

	static void BuildSetup()
	{
		PopupCollection popups = Make("popups").AddComponent<PopupCollection>();
		popups.selectChampionPopup = Make("select champion", popups.transform);
		popups.selectItemPopup = Make("select item", popups.transform);
	}

	static GameObject WarningPanel(Transform parent)
	{
		GameObject panel = Make("Progress Warning Panel", parent);
		Make("text", panel.transform).AddComponent<UILabel>();
		panel.AddComponent<ProgressWarningPopupButtonsBehavior>();
		Make("yes button", panel.transform).AddComponent<ProgressWarningPopupYesButtonBehavior>();
		Make("no button", panel.transform).AddComponent<ProgressWarningPopupNoButtonBehavior>();
		return panel;
	}
}
