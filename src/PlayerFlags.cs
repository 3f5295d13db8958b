/// <summary>
/// The figures of the current run.
/// </summary>
[System.Serializable]
public class PlayerFlags {
	public int runScore;
	public int runDistance;
}
