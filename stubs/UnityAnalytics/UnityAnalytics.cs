// Stand-in for the Unity Analytics SDK (UnityEngine.Cloud.Analytics): once started, records each custom event with its values and writes one line per event to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Cloud.Analytics {
	public static class UnityAnalytics {
		/// <summary>The app id given to StartSDK, or null before it.</summary>
		static string appId;
		/// <summary>Every custom event (name, values), in order.</summary>
		public static readonly List<KeyValuePair<string, Dictionary<string, object>>> sent = new List<KeyValuePair<string, Dictionary<string, object>>>();

		static UnityAnalytics(){
			Engine.onReset += () => { appId = null; sent.Clear(); };
		}

		public static void StartSDK(string l_appId){
			appId = l_appId;
		}

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData){
			if(appId == null) return;
			sent.Add(new KeyValuePair<string, Dictionary<string, object>>(customEventName, new Dictionary<string, object>(eventData)));
			Debug.Log("UnityAnalytics event " + customEventName + ": " + string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value)));
		}
	}
}
