/*
 * Maps an SDKType to its SDKInstance subclass; any other value gets the plain base SDKInstance.
 */
using UnityEngine;

public class SDKFactory{
	public SDKInstance CreateSDKInstance(SDKType type){
		
		switch (type) {
		case SDKType.Qihoo:
			return new QihooSDKInstance();
		case SDKType.Baidu:
			return new BaiduSDKInstance();
		case SDKType.WanDouJia:
			return new WandoujiaSDKInstance();
		default:
			return new SDKInstance();
		}
	}
}
