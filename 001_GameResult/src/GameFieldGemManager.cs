using System.Linq;

/// <summary>
/// The field's gems: how often each element appears, and which elements appear at all.
/// </summary>
public class GameFieldGemManager : SingletonMonoBehaviour<GameFieldGemManager>
{
	/// <summary>Appearance rate of each element, indexed by ELEMENT.</summary>
	public int[] GemAppearRates = new int[(int)ELEMENT.ANY];
	/// <summary>The elements whose gems appear: those with a rate above 0.</summary>
	public ELEMENT[] Gems = new ELEMENT[0];

	/// <summary>Adds to one element's rate, giving the new rates; gems follows them.</summary>
	public static int[] CalcAddRates(ELEMENT elem, int add, int[] rates, ref ELEMENT[] gems)
	{
		int[] result = (int[])rates.Clone();
		result[(int)elem] += add;
		gems = Enumerable.Range(0, result.Length).Where(i => 0 < result[i]).Select(i => (ELEMENT)i).ToArray();
		return result;
	}

	/// <summary>A new block of the element takes the place at x, y; the change's effect is the renderer's part.</summary>
	public void ChangeBlock(int x, int y, ELEMENT elem, bool showEffect)
	{
		SingletonMonoBehaviour<GameSystem>.Instance.field.blocks[x, y] = new BlockObject(x, y, elem);
	}
}
