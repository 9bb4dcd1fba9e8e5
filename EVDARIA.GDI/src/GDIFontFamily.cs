namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font family, bit field, can OR several values.
    /// </summary>
    public enum GDIFontFamily
    {
        /// <summary>
        /// Occupies the high nibble, so it can be ORed with a GDIFontPitch value.
        /// </summary>
        DontCare = 0x00,
        Roman = 0x10,
        Swiss = 0x20,
        Modern = 0x30,
        Script = 0x40,
        Decorative = 0x50
    }
}
