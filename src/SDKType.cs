/// <summary>
/// Selects the channel SDK, for example Baidu, that SDKManager uses.
/// </summary>
public enum SDKType {
	Qihoo,
	Baidu,
	WanDouJia
}
