using UnityEngine;

public class SplineRunTest : MonoBehaviour
{
	public SplineController splineCtrl;
	public float splineTime;

	// Use this for initialization
	void Start ()
	{
		splineCtrl.Setup(true);
	}
	
	// Update is called once per frame
	void Update ()
	{		
		splineTime += Time.deltaTime;
		
		// Wraps time by one duration so the object loops the spline indefinitely.
		if(splineTime > splineCtrl.Duration){
			splineTime -= splineCtrl.Duration;
		}
		
		transform.position = splineCtrl.getPointAtTime(splineTime);
	}
}
