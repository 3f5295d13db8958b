/*
 * Plays the JumpFromWater clip once and then loops AwaitLocal on a start-screen model. OnDisable
 * puts child back at a fixed offset, and OnEnable clears isJump.
 */
using UnityEngine;
using System.Collections;

public class StartSceneFlog : MonoBehaviour
{
	public Animation ani;	
	
	private bool isJump;
	
	public Transform child;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine("playAnim");
		
		child.localPosition = Vector3.Slerp(child.localPosition,Vector3.zero,ani.animation["JumpFromWater"].length);
		
		if(child.localPosition == Vector3.zero){
			isJump = true;	
		}
	}
	
	void OnEnable()
	{
		isJump = false;
	}
	
	void OnDisable ()
	{
		child.localPosition = new Vector3(1.831609f,-1.529627f,-1.661295f);
	}
	
	IEnumerator playAnim()
	{
		ani.Play("JumpFromWater");
		// Waits one clip length, so AwaitLocal starts as the jump ends.
		yield return new WaitForSeconds(ani.animation["JumpFromWater"].length);
		ani.Play("AwaitLocal");
		ani.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
