namespace Gallerex.GALLANO {
    /// <summary>
    /// One age band and its monthly purchase limit amount.
    /// </summary>
    public struct PurchaseLimit
    {
        /// <summary>
        /// 年齢
        /// </summary>
        public long Age;
        /// <summary>
        /// 制限金額
        /// </summary>
        public long Limit;
    }
}
