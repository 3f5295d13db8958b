using UnityEngine;

/// <summary>
/// Test harness; the full-width button currently does nothing.
/// </summary>
public class RankTest : MonoBehaviour
{
	public RankManager rankManger;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	 void OnGUI()
	{
		 if (GUI.Button(new Rect(0, 0, Screen.width, 100), "Get RankData"))
        {

        }
	}
}
