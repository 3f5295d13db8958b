using UnityEngine;

/// <summary>
/// Test harness; the full-width button asks for the rank data and logs it.
/// </summary>
public class RankTest : MonoBehaviour
{
	public RankManager rankManger;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	 void OnGUI()
	{
		 if (GUI.Button(new Rect(0, 0, Screen.width, 100), "Get RankData"))
        {
			rankManger.GetGameRank(OnGotRank);
        }
	}
	
	void OnGotRank()
	{
		Debug.Log("Rank: myrank " + rankManger.mUserInfo.rank + " score " + rankManger.mUserInfo.score + ", "
			+ (rankManger.rankUsersInfo == null ? 0 : rankManger.rankUsersInfo.Length) + " ranked of " + rankManger.userCount + ", ends in " + rankManger.overTime);
	}
}
