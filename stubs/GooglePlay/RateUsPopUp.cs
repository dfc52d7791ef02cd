// Stand-in for the rate-us popups of the Android and iOS native plug-ins: no dialog is drawn; the open Android popup waits for the answer that a test's own call gives; the iOS one is never answered, as the game never shows it.
using System;
using UnityEngine;

public enum AndroidDialogResult { RATED, REMIND, DECLINED }
public enum IOSDialogResult { RATED, REMIND, DECLINED }

public class AndroidRateUsPopUp {
	/// <summary>The popup on screen, or null.</summary>
	public static AndroidRateUsPopUp current { get; private set; }
	static AndroidRateUsPopUp(){ Engine.onReset += () => current = null; }

	public string title;
	public event Action<AndroidDialogResult> OnComplete;

	public static AndroidRateUsPopUp Create(string title, string message, string url, string yes, string later, string no){
		return current = new AndroidRateUsPopUp { title = title };
	}

	/// <summary>The player's choice (given by a test's own call): closes the popup and raises OnComplete.</summary>
	public void Answer(AndroidDialogResult result){
		if(current == this) current = null;
		if(OnComplete != null) OnComplete(result);
	}
}

public class IOSRateUsPopUp {
	public event Action<IOSDialogResult> OnComplete;

	public static IOSRateUsPopUp Create(string title, string message, string rate, string remind, string declined){
		return new IOSRateUsPopUp();
	}
}
