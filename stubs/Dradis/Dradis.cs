// Stand-in for the Dradis analytics service: records each sent event with its values and the common values, and writes one line per event to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Dradis {
	/// <summary>An event being built; once sent, the record of it.</summary>
	public class GameEventBuilder {
		public readonly string name;
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();
		readonly Dictionary<string, string> personalInfo = new Dictionary<string, string>();
		/// <summary>The common values as they were when the event was sent.</summary>
		public Dictionary<string, string> common { get; private set; }

		public GameEventBuilder(string l_name){ name = l_name; }
		public GameEventBuilder Value(string key, string value){ values[key] = value; return this; }
		public GameEventBuilder Value(string key, int value){ values[key] = value; return this; }
		public GameEventBuilder PersonalInfo(string key, string value){ personalInfo[key] = value; return this; }

		public void Send(){
			common = new Dictionary<string, string>(commonValues);
			sent.Add(this);
			Debug.Log("Dradis event " + name + ": " + string.Join(", ",
				values.Select(kv => kv.Key + "=" + kv.Value).Concat(personalInfo.Concat(common).Select(kv => kv.Key + "=" + kv.Value))));
		}
	}

	public static readonly Dictionary<string, string> commonValues = new Dictionary<string, string>();
	/// <summary>Every sent event, in order.</summary>
	public static readonly List<GameEventBuilder> sent = new List<GameEventBuilder>();

	static Dradis(){
		Engine.onReset += () => { commonValues.Clear(); sent.Clear(); };
	}

	public static void SetCommonGameValue(string key, string value){
		commonValues[key] = value;
	}

	public static GameEventBuilder GameEvent(string eventName){
		return new GameEventBuilder(eventName);
	}
}
