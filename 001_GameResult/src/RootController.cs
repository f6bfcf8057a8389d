/// <summary>
/// The game's root, holding the master data every scene reads; the game's setup fills it.
/// </summary>
public class RootController : SingletonMonoBehaviour<RootController>
{
	public DiversData.DiverDataSet diverData = new DiversData.DiverDataSet();
}
