/*
 * At Start, asks SpawnManager.instance to initialize with OnAssetLoaded as its callback, which
 * only logs loadedAssetPercent; Awake sets the static instance first.
 */
using UnityEngine;

public class AssetManager : MonoBehaviour {
	public static AssetManager instance;
	
	public float loadedAssetPercent;
	
	void Awake(){
		instance = this;
	}
	
	void Start(){
		SpawnManager.instance.Initialize(OnAssetLoaded);
	}
	
	void OnAssetLoaded(){
		Debug.Log("loadedAssetPercent:" + loadedAssetPercent);
	}
}
