using UnityEngine;

public class LTUIInterface : MonoBehaviour {
	public static LTUIInterface instance;
	
	void Awake(){
		instance = this;
	}
	
	/// <summary>
	/// The run's score with what pickups added to it.
	/// </summary>
	public int GetPlayerRunScoreWithAdd(){
		return RowingControl.instance.playerFlags.runScore;
	}
	
	public int GetPlayerRunDistance(){
		return RowingControl.instance.playerFlags.runDistance;
	}
}
