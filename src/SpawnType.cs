/// <summary>
/// Each value indexes SpawnManager.prefabs.
/// </summary>
public enum SpawnType {
	Shikuai1
}
