using UnityEngine;

public static class ElementUtil
{
	/// <summary>Dust blocks are the purple ones.</summary>
	public static bool IsDust(ELEMENT elem)
	{
		return elem == ELEMENT.PURPLE;
	}

	/// <summary>The tint an enemy takes on for its element.</summary>
	public static Color GetEnemyElementColor(ELEMENT elem)
	{
		switch (elem)
		{
			case ELEMENT.RED:
				return new Color(1f, 0.3f, 0.3f);
			case ELEMENT.BLUE:
				return new Color(0.3f, 0.5f, 1f);
			case ELEMENT.GREEN:
				return new Color(0.3f, 1f, 0.4f);
			case ELEMENT.WHITE:
				return new Color(1f, 1f, 0.85f);
			case ELEMENT.PURPLE:
				return new Color(0.7f, 0.3f, 1f);
			default:
				return new Color(1f, 1f, 1f);
		}
	}
}
