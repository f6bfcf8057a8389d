using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The enemies of the wave in battle, by guid.
/// </summary>
public class EnemyManager : SingletonMonoBehaviour<EnemyManager>
{
	public List<EnemyObject> enemies = new List<EnemyObject>();

	/// <summary>The wave number shown on screen.</summary>
	public int EnemyWaveCountDisp { get; set; }

	public EnemyObject GetEnemy(int guid)
	{
		return enemies.FirstOrDefault(e => e.guid == guid);
	}

	public int GetEnemyIndex(int guid)
	{
		return enemies.FindIndex(e => e.guid == guid);
	}

	public bool IsBoss(int guid)
	{
		return GetEnemy(guid).IsBoss;
	}

	public int GetEnemyPower(int guid)
	{
		return GetEnemy(guid).Power;
	}

	public int GetEnemyHeal(int guid)
	{
		return GetEnemy(guid).Heal;
	}

	public ELEMENT GetEnemyElement(int guid)
	{
		return GetEnemy(guid).Element;
	}
}
