/*
 * Holds the current run's PlayerFlags, reached through the static instance.
 */
using UnityEngine;

public class RowingControl : MonoBehaviour {
	public static RowingControl instance;
	
	public PlayerFlags playerFlags = new PlayerFlags();
	
	void Awake(){
		instance = this;
	}
}
