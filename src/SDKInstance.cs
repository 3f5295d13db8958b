/*
 * Base SDK wrapper: Init fetches an Android Java class handle from the Aldenia SDK, pay and buy do
 * nothing here, and the rank, score and exit calls forward to manager singletons, all overridable.
 */
using UnityEngine;

public class SDKInstance {
	protected AndroidJavaClass _mJavaClass;
	public SDKInstance () {
	}

	public virtual void Init(){
		// Until Init runs, mJavaClass stays null.
		_mJavaClass = AldeniaManager.instance.aldeniaSDK.GetSDKJavaClass();
	}

	public AndroidJavaClass mJavaClass{
		get { return _mJavaClass; }
		set { _mJavaClass = value; }
	}
	/// <summary>
	/// A purchase request here has no effect unless a subclass overrides it.
	/// </summary>
	public virtual void pay(int cash, int number, string props, int source = 1){
		
	}
	
	public virtual void buy(string name, int number, string coinType, int coin){

	}

	public virtual void ShowRank(){
		LTUIManager.instance.ShowPanel("RankPanel", 0);
	}

	public virtual void SubmitScore(int score){
		AldeniaManager.instance.aldeniaSDK.addRankData( score );
	}
	
	public virtual void ExitGame(){
		PaymentManager.instance.paymentSdk.exitGame();
	}
}
