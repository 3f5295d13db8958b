/*
 * Holds one user's rank entry, with the score kept as text and mySelf marking this player, and
 * writes it to the log on one line.
 */
using UnityEngine;

public class AldeniaUserInfo {
	public string userId;
	public string nickName;
	public string score;
	public int rank;
	public bool mySelf;
	
	public void LogShow(){
		Debug.Log("userId:" + userId + " nickName:" + nickName + " score:" + score + " rank:" + rank + " mySelf:" + mySelf);
	}
}
