namespace Gallerex.GALLANO
{
    /// <summary>
    /// NONE is zero, so a default value reads as undefined.
    /// </summary>
    public enum TransactionStatus
    {
        /// <summary>
        /// Undefined.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// Purchase transaction succeeded.
        /// </summary>
        PURCHASED,
    }
}
