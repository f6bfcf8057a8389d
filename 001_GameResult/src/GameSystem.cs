/// <summary>
/// The battle: its field, its enemies and their attacks, and the play's score.
/// </summary>
public class GameSystem : SingletonMonoBehaviour<GameSystem>
{
	public GameField field = new GameField();
	public EnemyAttackManager enemy_atk_manager = new EnemyAttackManager();
	/// <summary>No healing for the whole battle.</summary>
	public bool NoHeal;
	public LobiRecorder m_lobi = new LobiRecorder();
	public PlayScore playScore = new PlayScore();

	public EnemyManager enemy_manager
	{
		get { return SingletonMonoBehaviour<EnemyManager>.Instance; }
	}

	void Update()
	{
		field.Update();
	}
}
