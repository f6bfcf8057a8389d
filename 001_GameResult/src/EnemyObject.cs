using System;
using System.Linq;

/// <summary>
/// One enemy in battle.
/// </summary>
public class EnemyObject
{
	public int guid;
	public bool IsBoss;
	public int Power;
	public int Heal;
	public int Hitpoint;
	public ELEMENT Element;
	public int ImageID;
	/// <summary>False while the element icon waits for an element change to finish.</summary>
	public bool IsElementSpriteUpdate = true;
	public EnemyDisp enemy_disp = new EnemyDisp();

	/// <summary>Raised with the guid and the hit points left when the enemy takes damage.</summary>
	public event Action<int, int> OnDamage;

	public void Damage(int damage)
	{
		Hitpoint = Math.Max(0, Hitpoint - damage);
		if (OnDamage != null)
		{
			OnDamage(guid, Hitpoint);
		}
	}

	/// <summary>
	/// Deals the enemy's power, less the held damage cuts for its element, to the party; the held
	/// survive skills then get their chance at HP 0; then tells the field the party was hit.
	/// </summary>
	public void SetDirectAttack()
	{
		DiverManager party = SingletonMonoBehaviour<GameFieldDiverManager>.Instance.diver_manager;
		var skills = SingletonMonoBehaviour<GameFieldOverDiveSkillManager>.Instance.skills;
		int damage = Math.Max(0, Power - skills.OfType<DamageMitigate_Base>().Sum(s => s.Invoke((int)Element)));
		party.Hitpoint = Math.Max(0, party.Hitpoint - damage);
		if (party.Hitpoint == 0)
		{
			foreach (DiverSurvive survive in skills.OfType<DiverSurvive>().ToList())
			{
				survive.Invoke();
			}
		}
		GameField field = SingletonMonoBehaviour<GameSystem>.Instance.field;
		if (field.OnDiverDamaged != null)
		{
			field.OnDiverDamaged();
		}
	}
}

/// <summary>
/// How an enemy is shown: its picture and its element icon.
/// </summary>
public class EnemyDisp
{
	public UITexture Texture;
	/// <summary>The element the icon shows.</summary>
	public ELEMENT ShownElement;
	/// <summary>True while the icon's element-change animation plays.</summary>
	public bool IsChangeAnimating;

	public void SetElement(ELEMENT elem)
	{
		ShownElement = elem;
		IsChangeAnimating = false;
	}

	/// <summary>The icon stays on the old element until SetElement.</summary>
	public void SetElementChangeSprite(ELEMENT from, ELEMENT to)
	{
		ShownElement = from;
	}

	/// <summary>The icon shows the old element while the animation plays.</summary>
	public void ShowElementChangeAnimation(ELEMENT from, ELEMENT to)
	{
		ShownElement = from;
		IsChangeAnimating = true;
	}
}
