namespace Gallerex.GALLANO
{
    /// <summary>
    /// Explicit numbers identify each platform; keep them fixed.
    /// </summary>
    public enum PlatformID
    {
        /// <summary>
        /// 独自プラットフォームID
        /// </summary>
        Gallerex = 1,

        /// <summary>
        /// Facebook用ID
        /// </summary>
        Facebook = 2,
    }
}
