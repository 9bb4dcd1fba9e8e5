namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font quality.
    /// </summary>
    public enum GDIFontQuality
    {
        /// <summary>
        /// Quality values passed to the dwQuality argument of CreateFont.
        /// </summary>
        Default = 0,
        Draft = 1,
        Proof = 2,
        NonAntiAliased = 3,
        AntiAliased = 4,
        ClearType = 5
    }
}
