/// <summary>
/// One block of the puzzle field.
/// </summary>
public class BlockObject
{
	public enum BLOCK_STATUS
	{
		BLOCK_ENEMY_HEAL,
		BLOCK_ENEMY_ATTACK
	}

	int x;
	int y;
	ELEMENT element;
	int status;
	/// <summary>True while the block is breaking.</summary>
	public bool isBreak;

	public int enemy_guid;
	public int enemy_power;
	public ELEMENT enemy_element;

	public BlockObject(int x, int y, ELEMENT element)
	{
		this.x = x;
		this.y = y;
		this.element = element;
	}

	/// <summary>x and y in one int, x in the low 16 bits; UnPackedX and UnPackedY take them out.</summary>
	public int PackedXY()
	{
		return (y << 16) | x;
	}

	public static int UnPackedX(int packed)
	{
		return packed & 0xFFFF;
	}

	public static int UnPackedY(int packed)
	{
		return packed >> 16;
	}

	public int GetX()
	{
		return x;
	}

	public int GetY()
	{
		return y;
	}

	public ELEMENT getElement()
	{
		return element;
	}

	/// <summary>A plain gem: not dust, not breaking, and not marked by an enemy.</summary>
	public bool IsNormal()
	{
		return !ElementUtil.IsDust(element) && !isBreak && status == 0;
	}

	public void Set(BLOCK_STATUS s)
	{
		status |= 1 << (int)s;
	}

	public bool Test(BLOCK_STATUS s)
	{
		return (status & (1 << (int)s)) != 0;
	}

	/// <summary>Clears the enemy marks on the block.</summary>
	public void ClearEffect()
	{
		status = 0;
	}

	public void ResetBreakBlock()
	{
		isBreak = false;
	}
}
