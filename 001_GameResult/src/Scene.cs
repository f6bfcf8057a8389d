/// <summary>
/// 各シーンの名称定義
/// </summary>
public class Scene
{
	/// <summary>
	/// Each value is the name string of one scene, from title through result.
	/// </summary>
	public const string TITLE	= "MpTitle";
	public const string MENU		= "MpMenu";
	public const string EVENT	= "MpEvent";
	public const string STAGE	= "MpStage";
	public const string RESULT	= "MpResult";
}
