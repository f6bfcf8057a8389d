namespace Gallerex.GALLANO {
    /// <summary>
    /// One currency category's balance: the free amount and the charged amount of this platform.
    /// </summary>
    public struct Balance
    {
        public long free;
        public long charge;
    }
}
