using UnityEngine;

/// <summary>
/// Moves its object to and fro between two points, PointA and PointB, given from where it stands.
/// </summary>
public class ObstacleMotorCS : MonoBehaviour {
	public Vector3 PointA = new Vector3(0, 0, 2);
	public Vector3 pointA;
	public Vector3 PointB = new Vector3(0, 0, -2);
	public Vector3 pointB;
	public float Speed = 3;
	public float MinDis = 0.2f;
	public float RoationSmooth = 5;
	
	bool toPointB;
	
	void OnEnable(){
		pointA = transform.position + transform.rotation * PointA;
		pointB = transform.position + transform.rotation * PointB;
	}
	
	void Update(){
		Vector3 way = (toPointB ? pointB : pointA) - transform.position;
		if(way.magnitude < MinDis){
			toPointB = !toPointB;
			return;
		}
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(way), Time.deltaTime * RoationSmooth);
		transform.position += way.normalized * Speed * Time.deltaTime;
	}
}
