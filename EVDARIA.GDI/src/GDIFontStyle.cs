namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font style, can OR values.
    /// </summary>
    public enum GDIFontStyle
    {
        /// <summary>
        /// Flags that map onto the italic, underline and strikeout arguments of CreateFont.
        /// </summary>
        None = 0,
        Italic = 0x01,
        Underline = 0x02,
        StrikeOut = 0x04
    }
}
