/*
 * Exposes one AldeniaSDK through the static instance that Awake sets.
 */
using UnityEngine;

public class AldeniaManager : MonoBehaviour {
	public static AldeniaManager instance;
	
	public AldeniaSDK aldeniaSDK = new AldeniaSDK();
	
	void Awake(){
		instance = this;
	}
}
