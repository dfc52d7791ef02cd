/*
 * On Android, checks for the main expansion file before the preloader on the same object is
 * allowed to run. If the file exists, or the game is not on Android, the component disables itself
 * and OnDisable enables the preloader. If the file is missing, a dialogue offers a download or a
 * quit, and the file is checked again when focus returns after the download. Without external
 * storage it shows a message and stays enabled.
 */
using UnityEngine;

public class ExpansionFileManager : MonoBehaviour {

	private UILabel confirmMessageText;
	private UILabel dialogueText;
	private ProgressWarningPopupButtonsBehavior dialogueButtons;
	private CreateUniversalManagersScript preloader;
	
	private bool isDownloading;
	
	private string expPath;
	
	/// <summary>
	/// Popup references come from PopupCollection, whose instance must exist by the time this
	/// component is enabled.
	/// </summary>
	void Init(){
		confirmMessageText = PopupCollection.instance.confirmMessagePopup.transform.Find("text").GetComponent<UILabel>();
		dialogueText = PopupCollection.instance.confirmDialoguePopup.transform.Find("text").GetComponent<UILabel>();
		dialogueButtons = PopupCollection.instance.confirmDialoguePopup.GetComponent<ProgressWarningPopupButtonsBehavior>();
		preloader = this.GetComponent<CreateUniversalManagersScript>();
	}
	
	void OnEnable(){
		Init();
		isDownloading = false;
		if(GooglePlayDownloader.RunningOnAndroid()){
			expPath = GooglePlayDownloader.GetExpansionFilePath();
			if(expPath != null){		
				string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
				if(mainPath != null){
					this.enabled = false;
				}else{
					dialogueButtons.OnYesButton += DownloadData;
					dialogueButtons.OnNoButton += QuitGame;
					PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.ConfirmDialogue;
				}
			}else{
				confirmMessageText.text = Localization.Get("no external storage");
				PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.ConfirmMessage;
			}
		}else{
			this.enabled = false;
		}
	}
	
	/// <summary>
	/// Every path that lets the game go on ends here, because disabling this component is what
	/// starts the preloader.
	/// </summary>
	void OnDisable(){
		preloader.enabled = true;
	}
	
	/// <summary>
	/// Both handlers are removed first, so the dialogue buttons stop calling these methods once a
	/// choice is made.
	/// </summary>
	void DownloadData(){
		dialogueButtons.OnYesButton -= DownloadData;
		dialogueButtons.OnNoButton -= QuitGame;
		isDownloading = true;
		GooglePlayDownloader.FetchOBB();
	}
	
	
	public void QuitGame(){
		dialogueButtons.OnYesButton -= DownloadData;
		dialogueButtons.OnNoButton -= QuitGame;
		Application.Quit();
	}
	
	/// <summary>
	/// A main file that is still missing when focus returns after the download quits the game.
	/// </summary>
	void OnApplicationFocus(bool focusStatus){
		if(focusStatus && isDownloading){
			string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
			if(mainPath != null){
				PopupManager.instance.currentSecondaryPopup = Enums.SecondaryPopupType.None;
				this.enabled = false;
			}else{
				Application.Quit();
			}
		}
	}
}
