/// <summary>
/// A process-wide box counter; each AddBox call raises it by one.
/// </summary>
public class ItemDropMgr {
	public static int boxCount;
	
	public static void AddBox(){
		boxCount++;
	}
}
