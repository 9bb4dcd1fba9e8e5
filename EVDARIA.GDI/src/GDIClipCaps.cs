namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI clip capabilities.
    /// </summary>
    public enum GDIClipCaps
    {
        /// <summary>
        /// Bit values as returned by GetDeviceCaps for the CLIPCAPS item.
        /// </summary>
        None = 0,
        Rectangle = 1,
        Region = 2
    }
}
