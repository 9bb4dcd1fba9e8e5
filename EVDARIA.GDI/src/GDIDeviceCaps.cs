namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI device capability index.
    /// </summary>
    public enum GDIDeviceCaps
    {
        /// <summary>
        /// nIndex values for GetDeviceCaps.
        /// </summary>
        HorzRes = 8,
        VertRes = 10,
        LogPixelsY = 90
    }
}
