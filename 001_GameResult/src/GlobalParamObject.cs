/// <summary>
/// Settings that live through every scene.
/// </summary>
public class GlobalParamObject : SingletonMonoBehaviour<GlobalParamObject>
{
	/// <summary>Which score display is used, 0 or 1.</summary>
	public int ScoreType { get; set; }
}
