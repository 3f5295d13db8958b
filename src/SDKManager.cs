/*
 * Awake publishes the manager, and Start builds the SDK instance for the chosen type and calls its
 * Init, so sdkInstance is unset before Start.
 */
using UnityEngine;

public class SDKManager : MonoBehaviour {	
	public static SDKManager instance;
	
	public SDKInstance sdkInstance;
	
	public SDKType type;
	
	void Awake(){
		instance = this;
	}
	
	void Start(){
		//往机构处取出对应的实例
		SDKFactory factory = new SDKFactory();
		sdkInstance = factory.CreateSDKInstance(type);
		//执行实例内具体的业务
		sdkInstance.Init();
	}
}
