namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font character set.
    /// </summary>
    public enum GDIFontCharSet
    {
        /// <summary>
        /// Character set values passed to the dwCharSet argument of CreateFont.
        /// </summary>
        Default = 1
    }
}
