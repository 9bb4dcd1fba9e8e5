namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font weight.
    /// </summary>
    public enum GDIFontWeight
    {
        /// <summary>
        /// Weight values passed to the nWeight argument of CreateFont.
        /// </summary>
        Normal = 400,
        ExtraBold = 800
    }
}
