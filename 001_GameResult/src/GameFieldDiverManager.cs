/// <summary>
/// The battle's party, reached by the skills and the enemy attacks.
/// </summary>
public class GameFieldDiverManager : SingletonMonoBehaviour<GameFieldDiverManager>
{
	public DiverManager diver_manager = new DiverManager();
}
