/// <summary>
/// The numbers of the common sound effects in the "Menu" bank.
/// </summary>
public static class CommonSE
{
	public const int ButtonSys02 = 2;
}
