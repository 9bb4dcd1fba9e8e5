namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font clip precision.
    /// </summary>
    public enum GDIFontClipPrecision
    {
        /// <summary>
        /// Clip precision flags passed to CreateFont. Mask covers the low four bits.
        /// </summary>
        Default = 0,
        Character = 1,
        Stroke = 2,
        Mask = 0x0f,
        Angles = 0x10,
        Always = 0x20,
        Embedded = 0x80
    }
}
