/*
 * A pool of inactive prefab copies, kept as children of this object and keyed by prefab name.
 * Initialize creates the dictionary and fills it with the scene 1 counts while advancing the
 * loading percent; LoadSceneObject destroys the current children, clears the pool and refills it
 * for the given scene. Both call the stored callback when done. GetSpawnObject hands out a pooled
 * copy or makes a new one when that pool is empty, and PutbackSpawnObject deactivates a copy and
 * returns it to its list. Initialize must run first, since the others use objectDicPool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnManager : MonoBehaviour
{
	public delegate void LoadSceneAssetCallback();
	
	public static SpawnManager instance;
	
	public GameObject[] prefabs;
	/// <summary>
	/// Entry i is how many copies of prefabs[i] are made, so the array must not be longer than
	/// prefabs.
	/// </summary>
	public int[] prefabsNum1 = new int[]{9, 5, 3, 12, 6, 2, 4, 5, 1, 2, 1, 8, 12, 7, 6, 2, 18};
	public int[] prefabsNum2 = new int[]{9, 5, 3, 12, 6, 2, 4, 5, 1, 2, 1, 8, 12, 7, 6, 2, 18};
	public int[] prefabsNum3 = new int[]{9, 5, 3, 12, 6, 2, 4, 5, 1, 2, 1, 8, 12, 7, 6, 2, 18};
	
	public int prefabNums = 31;
	
	//对象池
	public Dictionary<string,List<GameObject>> objectDicPool;
	
	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	LoadSceneAssetCallback callback;
	
	public void Initialize(LoadSceneAssetCallback _callback)
	{
		objectDicPool = new Dictionary<string, List<GameObject>>();		
		callback = _callback;
		StartCoroutine("LoadAsset",1);
	}
	
	public void LoadSceneObject(int sceneID,LoadSceneAssetCallback _callback){
		callback = _callback;
		StartCoroutine("LoadObjectAsset",sceneID);
	}
	
	int[] curPrefabNumArr;

	IEnumerator LoadObjectAsset(int sceneId)
	{
		// Destroy takes effect at the end of the frame, so yielding lets childCount fall before
		// the next check.
		while(transform.childCount > 0){
			Destroy(transform.GetChild(0).gameObject);
			yield return 1;
		}
		
		objectDicPool.Clear();
		System.GC.Collect();
		
		// A sceneId outside 1 to 3 reuses whichever counts were chosen last.
		if(sceneId == 1){
			curPrefabNumArr = prefabsNum1;
		}else if(sceneId == 2){
			curPrefabNumArr = prefabsNum2;
		}else if(sceneId == 3){
			curPrefabNumArr = prefabsNum3;
		}
		
		for(int i =0;i < curPrefabNumArr.Length;i++){
			for(int j = 0;j < curPrefabNumArr[i];j ++){
				GameObject obj = (GameObject)Instantiate(prefabs[i],new Vector3(0,1000,0),Quaternion.identity);
				PutbackSpawnObject(obj);
				// Yields after every copy here, but only after each prefab in LoadAsset.
				yield return 1;
			}
			
		}

		if(callback != null){
			callback();
		}
	}

	IEnumerator LoadAsset(int sceneId)
	{
		Debug.Log("SpawnManager LoadAsset");
		
		if(sceneId == 1){
			curPrefabNumArr = prefabsNum1;
		}else if(sceneId == 2){
			curPrefabNumArr = prefabsNum2;
		}else if(sceneId == 3){
			curPrefabNumArr = prefabsNum3;
		}
		
		for(int i =0;i < curPrefabNumArr.Length;i++){
			for(int j = 0;j < curPrefabNumArr[i];j ++){
				GameObject obj = (GameObject)Instantiate(prefabs[i],new Vector3(0,1000,0),Quaternion.identity);
				PutbackSpawnObject(obj);
			}
			yield return 1;
			// Each prefab adds 0.1 divided by the entry count, so a full load adds 0.1 in total;
			// with 17 entries each step adds about 0.0059.
			AssetManager.instance.loadedAssetPercent += 0.1f/curPrefabNumArr.Length;
		}
		
		if(callback != null){
			callback();
		}
		
		Debug.Log("SpawnManager LoadAsset Finish");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	List<GameObject> tmpList;
	
	GameObject obj;
	
	public GameObject GetSpawnObject(SpawnType type)
	{	
		// The first pooled copy is taken and detached; the lookup key is the prefab name, which
		// PutbackSpawnObject's name trimming matches.
		if(objectDicPool.TryGetValue(prefabs[(int)type].name,out tmpList) && tmpList.Count > 0){		
			obj = tmpList[0];
			tmpList.RemoveAt(0);
			obj.transform.parent = null;
			return obj;
		}
		
		// An empty or missing pool grows by one new copy placed at y 1000, which is not added to
		// the pool until put back.
		obj = (GameObject)Instantiate(prefabs[(int)type],new Vector3(0,1000,0),Quaternion.identity);
		Debug.Log("Instantiate : " + obj);
		return obj;
	}
	
	public void PutbackSpawnObject(GameObject obj)
	{	
		if(transform == null){
			Destroy(obj);
		}
		
		// Instantiated copies are named like Rock(Clone); cutting at the first ( gives Rock, the
		// prefab name used as the key, while a name starting with ( is kept whole.
		if(obj.name.IndexOf("(") > 0){
			obj.name = obj.name.Substring(0,obj.name.IndexOf("("));
		}
		obj.SetActive(false);
		obj.transform.parent = transform;
		if(objectDicPool.TryGetValue(obj.name,out tmpList)){			
			//判断是否存在
			if(tmpList.Contains(obj)){				
				Debug.Log(obj + " already exist");
			}else{				
				tmpList.Add(obj);
			}
		}else{ 
			tmpList = new List<GameObject>();
			tmpList.Add(obj);
			objectDicPool.Add(obj.name,tmpList);
		}		
	}
	
	SpawnType GetObjectSpawnType(string objName)
	{
		for(int i =0;i <prefabs.Length;i++){
			if(prefabs[i].name == objName){
				return (SpawnType)i;
			}
		}
		
		// Names matching no prefab fall back to Shikuai1.
		return SpawnType.Shikuai1;
	}
}
