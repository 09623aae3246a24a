namespace TabNavigation
{
    /// <summary>
    /// The tabs of TabPage, in order.
    /// </summary>
    public enum TabIndex
    {
        MedCab,
        Pharmacy,
    }
}
