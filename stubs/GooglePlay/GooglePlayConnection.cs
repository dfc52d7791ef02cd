// Stand-in for the Google Play services plug-in (a sign-in and game service): the singleton base and the connection, in memory; connect() succeeds only when a test's own call says so.
using System;
using UnityEngine;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

/// <summary>
/// The plug-in's service objects: made on first use as a GameObject with T that lives across level loads;
/// a destroyed one counts as null, so Engine.Reset gives a fresh service.
/// </summary>
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T mInstance;
	public static T instance {
		get {
			if(mInstance == null){
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<T>();
			}
			return mInstance;
		}
	}
}

public class GooglePlayConnectionResult {
	internal GooglePlayConnectionResult(bool l_success){ IsSuccess = l_success; }
	public bool IsSuccess { get; private set; }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	/// <summary>Set by a test's own call: whether sign-in succeeds (default false: no account).</summary>
	public static bool connectSucceeds;
	public static GPConnectionState state { get; private set; }
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	static GooglePlayConnection(){
		Engine.onReset += () => { connectSucceeds = false; state = GPConnectionState.STATE_DISCONNECTED; ActionConnectionResultReceived = null; };
	}

	public void connect(){
		if(connectSucceeds) state = GPConnectionState.STATE_CONNECTED;
		if(ActionConnectionResultReceived != null) ActionConnectionResultReceived(new GooglePlayConnectionResult(connectSucceeds));
	}
}
