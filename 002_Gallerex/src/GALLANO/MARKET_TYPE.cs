namespace Gallerex.GALLANO {
	/// <summary>
	/// Explicit values, so keep these numbers fixed.
	/// </summary>
	public enum MARKET_TYPE
	{
		APP_STORE = 1,
		GOOGLE_PLAY = 2
	}
}
