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
		// The configured type field is ignored; the Baidu instance is always created.
		sdkInstance = factory.CreateSDKInstance(SDKType.Baidu);
		//执行实例内具体的业务
		sdkInstance.Init();
	}
}
