using UnityEngine;
using System.Collections;

public class StartSceneMonkey : MonoBehaviour
{
	
	public Animation ani;
	
	void OnEnable ()
	{
		// Restarts on every enable, so each showing waits 2 seconds before the single flight.
		StartCoroutine("playAnim");
	}

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	IEnumerator playAnim()
	{	
		yield return new WaitForSeconds(2);
		ani.gameObject.SetActive(true);
		ani.Play("fly");
		ani.wrapMode = WrapMode.Once;
	}
}
