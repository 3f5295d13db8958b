/*
 * Shows panels and sends them messages, finding each one by name among this object's direct
 * children; Awake sets the static instance.
 */
using UnityEngine;

/// <summary>
/// The panels are its child GameObjects, found by name.
/// </summary>
public class LTUIManager : MonoBehaviour {
	public static LTUIManager instance;
	
	void Awake(){
		instance = this;
	}
	
	public GameObject GetPanel(string panelName){
		Transform panel = transform.Find(panelName);
		return panel != null ? panel.gameObject : null;
	}
	
	public void ShowPanel(string panelName, int param){
		GetPanel(panelName).SetActive(true);
	}
	
	public void CallPanelFunction(string panelName, string function, object arg){
		// DontRequireReceiver lets the call pass quietly when no script on the panel has that
		// method.
		GetPanel(panelName).SendMessage(function, arg, SendMessageOptions.DontRequireReceiver);
	}
}
