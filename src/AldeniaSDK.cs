using UnityEngine;

/// <summary>
/// Talks to the rank server through the Aldenia Java SDK.
/// </summary>
public class AldeniaSDK {
	public delegate void OnGetServiceData(string data);
	
	public bool IsHaveInternet{
		get { return Application.internetReachability != NetworkReachability.NotReachable; }
	}
	
	public AndroidJavaClass GetSDKJavaClass(){
		return new AndroidJavaClass("com.aldenia.sdk.AldeniaSDK");
	}
	
	public void addRankData(int score){
		GetSDKJavaClass().CallStatic("addRankData", score);
	}
	
	public void getGameRank(OnGetServiceData callback){
		callback(GetSDKJavaClass().CallStatic<string>("getGameRank"));
	}
	
	/// <summary>
	/// The reply, "percent%_points behind first", goes to RankManager.onGotBeatOver.
	/// </summary>
	public void getBeatRat(int score){
		RankManager.instance.onGotBeatOver(GetSDKJavaClass().CallStatic<string>("getBeatRat", score));
	}
}
