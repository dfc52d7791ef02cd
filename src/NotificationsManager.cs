/*
 * Shows queued notifications one at a time on a card found by name in the scene.
 * AddNewNotification adds to the queue and enables the component. While enabled, SoftUpdate is
 * registered with SoftPauseScript; it sets up the card for the head of the queue once and plays a
 * sound for achievement and champion types. DequeueNotificationQueue removes that head and clears
 * the in-progress flag so the next notification shows. An empty queue disables the component,
 * which unregisters SoftUpdate.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NotificationsManager : MonoBehaviour {

	public static NotificationsManager instance {
		get {
			return mInstance;
		}
	}
	
	private static NotificationsManager mInstance;
	
	private List<Notification> notificationsInQueue;
	private bool notificationInProgress;
	
	private UISprite iconSprite;
	private UILabel titleText;
	private UILabel descriptionText;
	private NotificationCardTweenBehavior cardTween;

	void Awake(){
		// Reuses the scene-load setup for the first scene; the level number is not used.
		OnLevelWasLoaded(0);
	}
	
	/// <summary>
	/// Runs after each scene load: it finds the card again and starts a new empty queue, so pending
	/// notifications are dropped. The instance keeps the first object assigned.
	/// </summary>
	void OnLevelWasLoaded(int level){
		GameObject card = GameObject.Find("notification complete card");
		if(card != null){
			iconSprite = card.transform.Find("icon").GetComponent<UISprite>();
			titleText = card.transform.Find("title").GetComponent<UILabel>();
			descriptionText = card.transform.Find("description").GetComponent<UILabel>();
			cardTween = card.GetComponent<NotificationCardTweenBehavior>();
		}
		notificationsInQueue = new List<Notification>();
		if(mInstance == null)
			mInstance = this;
	}
	
	void OnEnable(){
		notificationInProgress = false;
		// Also registered for soft pause, so notifications keep showing while the game is soft
		// paused.
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
		SoftPauseScript.instance.AddToHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}
	
	void OnDisable(){
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftUpdate, SoftUpdate);
		SoftPauseScript.instance.RemoveFromHandler(Enums.UpdateType.SoftPause, SoftUpdate);
	}
	
	//Only primarily meant for UI stuff here, so pass in soft update
	void SoftUpdate(GameObject dispatcher){
		// The head stays in the queue while it is shown; notificationInProgress keeps it from
		// being set up again on each update.
		if(notificationsInQueue.Count > 0){
			if(!notificationInProgress){
				Notification notification = notificationsInQueue[0];
				iconSprite.spriteName = notification.Icon;
				titleText.text = notification.Title;
				// The description is a localization key built from the type name, for example
				// "notification achievement".
				descriptionText.text = Localization.Get(string.Format("notification {0}", notification.Type.ToString().ToLower()));
				cardTween.enabled = true;
				if(notification.Type == Enums.NotificationType.Achievement){
					BPRSoundManager.instance.PlaySound(Constants.instance.ACHIEVEMENT_COMPLETE_SOUND);
				}else if(notification.Type == Enums.NotificationType.Champion){
					BPRSoundManager.instance.PlaySound(Constants.instance.CHAMPION_UNLOCK_SOUND);
				}
				notificationInProgress = true;
			}
		}else{
			// Disabling runs OnDisable, so an empty queue stops updates until AddNewNotification
			// enables the component again.
			this.enabled = false;
		}
	}
	
	public void AddNewNotification(string icon, string title, Enums.NotificationType type){
		notificationsInQueue.Add(new Notification(icon, title, type));
		this.enabled = true;
	}
	
	/// <summary>
	/// Call only while a notification is shown: on an empty queue RemoveAt(0) throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public void DequeueNotificationQueue(){
		notificationsInQueue.RemoveAt(0);
		notificationInProgress = false;
	}
	
	/// <summary>
	/// A value type, so notificationsInQueue[0] returns a copy and setting its properties leaves
	/// the queued entry unchanged.
	/// </summary>
	struct Notification {
		private string icon;
		private string title;
		private Enums.NotificationType type;
		
		public Notification(string _icon, string _title, Enums.NotificationType _type){
			this.icon = _icon;
			this.title = _title;
			this.type = _type;
		}
		
		public string Icon {
			get {
				return this.icon;
			}
			set {
				icon = value;
			}
		}
		
		public string Title {
			get {
				return this.title;
			}
			set {
				title = value;
			}
		}
		
		public Enums.NotificationType Type {
			get {
				return this.type;
			}
			set {
				type = value;
			}
		}
	}
}
