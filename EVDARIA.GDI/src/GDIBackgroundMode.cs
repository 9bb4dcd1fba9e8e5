namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI background mode, possible values.
    /// </summary>
    public enum GDIBackgroundMode
    {
        /// <summary>
        /// Passed to SetBkMode. The values match the native TRANSPARENT and OPAQUE.
        /// </summary>
        Transparent = 0x00000001,
        Opaque = 0x00000002
    }
}
