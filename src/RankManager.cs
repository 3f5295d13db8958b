/*
 * Keeps the player's daily best score and distance in PlayerPrefs, and fetches and parses rank
 * data through AldeniaManager's SDK. Read, called from Start, resets both records to 0 when the
 * stored day of month differs from today, then loads them; SaveScore and SaveDistance overwrite
 * them only on a new record. HandlePlayerScoreOnDie saves the run and answers its callback with a
 * text at once, or, for a new record, asks the SDK via getBeatRat and leaves the answer to
 * onGotBeatOver. GetGameRank clears the loaded data and asks the SDK, and onGotRankInfo fills
 * mUserInfo and rankUsersInfo before calling the stored callback.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 排行榜管理
/// </summary>
public class RankManager : MonoBehaviour
{
	public delegate void OnHandlePlayerScoreOnDieCallback(string info);
	public delegate void OnServiceCallback();

	public static int MaxRank = 10;
	
	/// <summary>
	/// Set in Awake; other scripts reach the manager through it.
	/// </summary>
	public static RankManager instance;
	
	public int highestScore;
	public int highestDistance;

	public AldeniaManager aldeniaManger;
	
	public string overTime;
	public string userCount;	
	public string imageUrl;
	
	public AldeniaUserInfo mUserInfo;
	public AldeniaUserInfo[] rankUsersInfo;
	
	/// <summary>
	/// Stored by HandlePlayerScoreOnDie and called by it or later by onGotBeatOver, so a second
	/// call before the reply replaces the first callback.
	/// </summary>
	private OnHandlePlayerScoreOnDieCallback handleScoreCallback;
	private string detail;
	// Shown when the player's rank can't be had: offline, or an unreadable server reply.
	private const string NoRankInfoDetail = "[000000]网络不通!\n无法获取您的排行信息！[-]";
	
	/// <summary>
	/// Stored by GetGameRank and called from onGotRankInfo.
	/// </summary>
	private OnServiceCallback getGameRankCallback;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		// Kept across scene loads, so Start and Read run once for this object.
		DontDestroyOnLoad(gameObject);
		aldeniaManger = AldeniaManager.instance;
		Read();
	}
	
	/// <summary>
	/// The score of the loaded rank entry whose rank is id; 0 while none is loaded.
	/// </summary>
	public int getRankScore(int id){
		if(rankUsersInfo != null){
			foreach(AldeniaUserInfo user in rankUsersInfo){
				if(user != null && user.rank == id){
					return int.Parse(user.score);
				}
			}
		}
		return 0;
	}
	
	private void Read()
	{
		// The stored day of month is compared with today's, so exactly a month apart (the 5th to
		// the 5th) the old records survive. A missing key reads as 0, which is never a day, so the
		// first run writes fresh zeros.
		if (PlayerPrefs.GetInt("highestScoreDay") != System.DateTime.Now.Day) {
			PlayerPrefs.SetInt("highestScoreDay", System.DateTime.Now.Day);
			PlayerPrefs.SetString("highestScore", MD5Code.Encode("0"));
			PlayerPrefs.SetString("highestDistance", MD5Code.Encode("0"));
		}
		
		// Values pass through MD5Code.Encode when stored and Decode when read; a missing key
		// defaults to the encoded 0.
		highestScore = int.Parse(MD5Code.Decode(PlayerPrefs.GetString("highestScore", MD5Code.Encode("0"))));

		highestDistance = int.Parse(MD5Code.Decode(PlayerPrefs.GetString("highestDistance", MD5Code.Encode("0"))));
	}
	
	public bool SaveScore(int score)
	{
		// Compares with the stored value, not the highestScore field; only a strictly higher score
		// is written, and today's day is stamped so Read keeps it.
		int hScore = int.Parse(MD5Code.Decode(PlayerPrefs.GetString("highestScore", MD5Code.Encode("0"))));
		Debug.Log("SaveScore: highestScore:" + hScore + " new Score:" + score);
		if (score > hScore) {
			Debug.Log("New Record: " + score);
			PlayerPrefs.SetInt("highestScoreDay", System.DateTime.Now.Day);
			PlayerPrefs.SetString("highestScore", MD5Code.Encode(score.ToString()));
			highestScore = score;
			return true;
		}
		return false;
	}
	
	public bool SaveDistance(int dis)
	{
		// Unlike SaveScore, this does not stamp the day.
		int hDis = int.Parse(MD5Code.Decode(PlayerPrefs.GetString("highestDistance", MD5Code.Encode("0"))));
		Debug.Log("SaveDistance: highestDistance:" + hDis + " new Distance:" + dis);
		if (dis > hDis) {
			Debug.Log("New Record: " + dis);
			PlayerPrefs.SetString("highestDistance", MD5Code.Encode(dis.ToString()));
			highestDistance = dis;
			return true;
		}
		return false;
	}
	
	public void HandlePlayerScoreOnGameOver(int score){
		// Submits only when score equals highestScore, which holds after SaveScore took it as a
		// record or when it ties the day's best.
		if(highestScore == score){
			SDKManager.instance.sdkInstance.SubmitScore(highestScore);
		}
	}
	
	public void HandlePlayerScoreOnDie(OnHandlePlayerScoreOnDieCallback callBack){
		handleScoreCallback = callBack;
		
		int score = LTUIInterface.instance.GetPlayerRunScoreWithAdd();
		int distance = LTUIInterface.instance.GetPlayerRunDistance();
		
		// Both records are saved first, online or not; the distance whether or not the score is a record.
		SaveDistance(distance);
		bool isRecord = SaveScore(score);
		
		// Offline, the fixed no-rank text goes to the callback at once and the SDK is not asked.
		if(!aldeniaManger.aldeniaSDK.IsHaveInternet){			
			detail = NoRankInfoDetail;
			handleScoreCallback(detail);
			return;
		}
		
		if(isRecord){//新记录	
			AldeniaManager.instance.aldeniaSDK.getBeatRat(score);
		}else{
			// Otherwise the percentage is getBeatInfo's local estimate with two decimals, such as
			// 37.50.
			detail = "[000000]恭喜你成功打败全国[ff0000]"+string.Format("{0:f2}",getBeatInfo(score))+"%的玩家。";
			
			handleScoreCallback(detail);
		}
	}

	//测试用方法
	public float getBeatInfo(int score){
		float[] param = new float[2];
		param[0] = PlayerPrefs.GetInt("beat_percent",Random.Range(30,95));
		param[1] = PlayerPrefs.GetInt("beat_leaveScore",Random.Range(20000,40000));
		// Uses the last saved percent and remaining points, or random values when unset: with 50
		// and 30000, value is 600, so a score of 12000 gives 20, and results are clamped to
		// 1..100.
		float value = param[1]/param[0];
		return Mathf.Min(100,Mathf.Max(1, score/value));
	}
	
	public void onGotBeatOver(string info){		
		Debug.Log("onGotBeatOver.");
		// An empty or unreadable reply still answers the caller: its rank could not be had.
		detail = NoRankInfoDetail;
		if(info != null && info.Length > 0){
			// A reply reads percent_points, such as 85%_1200: the first part is shown as is and
			// saved without its % sign, and 0 or fewer points means first place.
			string[] datas = info.Split("_"[0]);
			if(datas.Length > 1){				
				if(int.Parse(datas[1]) <= 0){
					detail = "[000000]恭喜你成功打败全国[ff0000]所有玩家[-]。\n成为第一名！";	
				}else{
					detail = "[000000]你已经超过了全国[ff0000]"+datas[0]+"[-]的玩家。\n距离第一名还差"+datas[1]+"积分。";	
				}
				
				// Saved so later deaths without a record can estimate through getBeatInfo.
				setBeatInfo(int.Parse(datas[0].Replace("%",string.Empty)),int.Parse(datas[1]));	
			}
		}
		handleScoreCallback(detail);
	}

	private void setBeatInfo(int percent,int leaveScore){
		PlayerPrefs.SetInt("beat_percent",percent);
		PlayerPrefs.SetInt("beat_leaveScore",leaveScore);		
	}
	
	public void GetGameRank(OnServiceCallback callBack){
		// Reset before asking, so a failed reply leaves empty data rather than the previous
		// request's.
		mUserInfo = new AldeniaUserInfo();
		rankUsersInfo = null;
		
		getGameRankCallback = callBack;
		  
		aldeniaManger.aldeniaSDK.getGameRank(new AldeniaSDK.OnGetServiceData(onGotRankInfo));
	}
	
	public void onGotRankInfo(string data)
	{		
		Debug.Log("RankManager ---------->");
		Debug.Log("onGotRankInfo----------------->");
		Debug.Log("data:" + data);
		
		// An empty reply still calls the callback, with nothing loaded.
		if(data.Length == 0){getGameRankCallback(); return;}
		
		
		JsonData jsonData = JsonMapper.ToObject(data);

		// Only status 1 fills anything; any other status leaves mUserInfo empty and rankUsersInfo
		// null.
		if(jsonData["status"].ToString() == "1")
		{
			jsonData = jsonData["data"];
			// time is a count of seconds, turned into day-hour-minute text by GetTimeFormatStr.
			overTime = jsonData["time"] + "";
			
			Debug.Log("Over Time Seconds:" + overTime);
			
			
			overTime = GetTimeFormatStr(int.Parse(overTime));

			Debug.Log("Over Time :" + overTime);
			
			
			// If reading count throws, the fixed text 100000+ is used.
			try {
				userCount = jsonData["count"] + "";
				Debug.Log("User Count:" + userCount);
				
				
			} catch {
				userCount = "100000+";
				Debug.Log("count get error.");
				
			}
			
			imageUrl = jsonData["images"].ToString();
			Debug.Log("imageUrl :" + imageUrl);
			
			
			JsonData myRankJson = jsonData["myrank"];
			JsonData allRankJson = jsonData["rank"];
			
			Debug.Log(jsonData["myrank"].ToString() + "||||" + jsonData["myrank"].IsObject + "||||" + jsonData["myrank"].IsBoolean);
			
			// When myrank is not an object, mUserInfo stays empty and the day's best score is
			// submitted to the SDK instead.
			if ( jsonData["myrank"].IsObject)
			{
                mUserInfo.mySelf = true;
				mUserInfo.nickName = "我";
				mUserInfo.score = myRankJson["score"] + "";
				mUserInfo.rank = int.Parse(myRankJson["rank"] + "");
			}else{
				SDKManager.instance.sdkInstance.SubmitScore(highestScore);
			}
			
			mUserInfo.LogShow();
			
			if ( allRankJson.IsArray)
			{
				Debug.Log("allRankJson:" + allRankJson.ToString());

				rankUsersInfo = new AldeniaUserInfo[allRankJson.Count];
				
				// A bad entry ends the loop, leaving that slot and the later ones null;
				// getRankScore skips null entries.
				try {
					for ( int i = 0; i < allRankJson.Count; i++) 
					{
						AldeniaUserInfo user = new AldeniaUserInfo();
						user.userId = allRankJson[i]["uid"] + "";
						user.nickName = allRankJson[i]["nickname"] + "";
						user.score = allRankJson[i]["score"] + "";
						user.rank = int.Parse(allRankJson[i]["rank"] + "");
						user.LogShow();
						
						rankUsersInfo[i] = user;
					}
				} catch {
					Debug.Log("allRankJson error.");
				}
			}
		}
		
		// Runs for any reply, whatever its status.
		getGameRankCallback();
	}
	
	public string GetTimeFormatStr(int time)
	{
		// For example, 90061 seconds gives 1 day, 1 hour, 1 minute; leftover seconds are dropped.
		int day = time/86400;
		int hour = (time % 86400)/3600;
		int min = (time % 3600)/60;
		
		return day + "天" + hour + "时" + min + "分";
	}
}
