/*
 * Forwards pay and buy requests to static Java methods of the same names with the arguments
 * unchanged, and does nothing while mJavaClass is unset.
 */
using UnityEngine;

public class QihooSDKInstance : SDKInstance
{
	
	public override void pay(int cash,int number,string props,int source = 1){		
		if(mJavaClass != null){
			mJavaClass.CallStatic("pay",cash,number,props,source);
		}
	}
	
	public override void buy (string name, int number, string coinType, int coin){
		if(mJavaClass != null){
			mJavaClass.CallStatic("buy",name,number,coinType,coin);
		}
	}
	
}
