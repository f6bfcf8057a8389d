/*
 * ブール値を整数値で扱う場合の定義
 */
class BOOLEAN {
	/// <summary>
	/// Zero stands for false and one for true when a boolean is stored as an int.
	/// </summary>
	public const int FALSE = 0;
	public const int TRUE  = 1;
}
