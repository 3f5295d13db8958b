/*
 * Places pooled objects under this transform from a stored list of per-object transforms and motor
 * settings, and returns them to the pool later. GetObjectTransform, run from the context menu,
 * records the current children into objAttribute and deletes them, so the layout is kept only as
 * data. CreateObject then takes one object per entry from SpawnManager, one per frame, and
 * DestroySpawn returns the objects array to the pool, also one per frame. Both coroutines share
 * the objects array, so DestroySpawn returns whatever the last CreateObject filled in.
 */
using UnityEngine;
using System.Collections;

public class MoveObjectSpawn : MonoBehaviour {

	public SpawnType type;
	
	public ObstacleMotorAttribute[] objAttribute;
	
	public GameObject[] objects;
	
	public void CreateObject()
	{
		// Cleared first so that with an empty objAttribute, objects stays null and DestroySpawn
		// does nothing.
		objects = null;
		if(objAttribute.Length > 0){
			objects = new GameObject[objAttribute.Length];
			StartCoroutine("InitObject");
		}		
	}
	
	IEnumerator InitObject()
	{
		for(int i =0;i < objAttribute.Length;i++){			
			GameObject obj = SpawnManager.instance.GetSpawnObject(type);
			obj.transform.parent = transform;
			obj.transform.localPosition = objAttribute[i].localPosition;
			obj.transform.localRotation = objAttribute[i].localRotation;
			obj.transform.localScale = objAttribute[i].localScale;
			
			objects[i] = obj;
			ObstacleMotorCS obstacleMotor = obj.GetComponent<ObstacleMotorCS>();
			if(obstacleMotor != null){
				obstacleMotor.PointA = objAttribute[i].PointA;
				obstacleMotor.pointA = objAttribute[i].pointA;
				obstacleMotor.PointB = objAttribute[i].PointB;
				obstacleMotor.pointB = objAttribute[i].pointB;
				obstacleMotor.Speed = objAttribute[i].Speed;
				obstacleMotor.MinDis = objAttribute[i].MinDis;
				obstacleMotor.RoationSmooth = objAttribute[i].RoationSmooth;
			}
			
			obj.SetActive(true);
			// Yielding spreads the spawns out to one object per frame instead of all at once.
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
		
		// Replaced at the child count, so any entries recorded earlier are lost.
		objAttribute = new ObstacleMotorAttribute[childCount];
		for(int i= 0 ;i< childCount;i++){
			Transform child = transform.GetChild(i);
			objAttribute[i] = new ObstacleMotorAttribute();
			objAttribute[i].localPosition = child.localPosition;
			objAttribute[i].localRotation = child.localRotation;
			objAttribute[i].localScale = child.localScale;
			// Children without an ObstacleMotorCS keep the class defaults for the motor fields.
			ObstacleMotorCS m = child.gameObject.GetComponent<ObstacleMotorCS>();
			if(m != null){
				objAttribute[i].PointA = m.PointA;
				objAttribute[i].pointA = m.pointA;
				objAttribute[i].PointB = m.PointB;
				objAttribute[i].pointB = m.pointB;
				Debug.Log(m.Speed);
				objAttribute[i].Speed = m.Speed;
				objAttribute[i].MinDis = m.MinDis;
				objAttribute[i].RoationSmooth = m.RoationSmooth;				
			}
		}

		// Index 0 is destroyed each pass because DestroyImmediate removes the child at once and
		// the rest shift down.
		while(transform.childCount > 0){
			DestroyImmediate(transform.GetChild(0).gameObject)	;
		}
	}
}

[System.Serializable]
public class ObstacleMotorAttribute{
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;
	public Quaternion localRotation = Quaternion.identity;
	
	public Vector3 PointA = new Vector3(0, 0, 2);
	public Vector3 pointA;
	public Vector3 PointB = new Vector3( 0, 0, -2);
	public Vector3 pointB;
	public float Speed = 3;
	public float MinDis = 0.2f;
	public float RoationSmooth = 5;
}
