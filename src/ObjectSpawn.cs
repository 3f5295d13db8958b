/*
 * Places pooled objects under this transform from stored local positions, rotations and scales,
 * and hands them back to the pool later. GetObjectTransform, run from the context menu, captures
 * the children into the three arrays and deletes them. CreateObject then takes one object per
 * objPosition entry from SpawnManager, one per frame, and DestroySpawn returns them, also one per
 * frame.
 */
using UnityEngine;
using System.Collections;

public class ObjectSpawn : MonoBehaviour {

	public SpawnType type;
	
	public Vector3[] objPosition;
	public Quaternion[] objRotation;
	
	public Vector3[] objScale;
	
	public GameObject[] objects;
	
	public void CreateObject()
	{
		objects = null;
		if(objPosition.Length > 0){
			objects = new GameObject[objPosition.Length];
			StartCoroutine("InitObject");
		}		
	}
	
	IEnumerator InitObject()
	{
		for(int i =0;i < objPosition.Length;i++){			
			GameObject obj = SpawnManager.instance.GetSpawnObject(type);
			obj.transform.parent = transform;
			obj.transform.localPosition = objPosition[i];
			obj.transform.localRotation = objRotation[i];
			// An empty or missing objScale falls back to unit scale; otherwise it must be as long
			// as objPosition, like objRotation.
			if(objScale != null && objScale.Length > 0){
				obj.transform.localScale = objScale[i];
			}else{
				obj.transform.localScale = Vector3.one;
			}
			
			objects[i] = obj;
			
			obj.SetActive(true);
			yield return 1;
		}
	}
	
	public void DestroySpawn()
	{
		if(SpawnManager.instance != null && objects != null){
			StartCoroutine("DestroySpawnCoroutine");
		}		
	}
		
	IEnumerator DestroySpawnCoroutine()
	{
		for(int i =0;i < objects.Length;i++){
			SpawnManager.instance.PutbackSpawnObject(objects[i]);
			yield return 1;
		}
	}
	
	[ContextMenu("GetObjectTransform")]
	void GetObjectTransform(){
		int childCount = transform.childCount;
		
		objPosition = new Vector3[childCount];
		objRotation = new Quaternion[childCount];
		objScale = new Vector3[childCount];
		
		for(int i= 0 ;i< childCount;i++){
			objPosition[i] = transform.GetChild(i).localPosition;
			objRotation[i] = transform.GetChild(i).localRotation;
			objScale[i] = transform.GetChild(i).localScale;
		}
		
		// Index 0 each pass, since DestroyImmediate removes the child at once.
		while(transform.childCount > 0){
			DestroyImmediate(transform.GetChild(0).gameObject)	;
		}
	}
}
