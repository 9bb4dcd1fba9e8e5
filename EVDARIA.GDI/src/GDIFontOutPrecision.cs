namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font output precision.
    /// </summary>
    public enum GDIFontOutPrecision
    {
        /// <summary>
        /// Output precision values passed to the dwOutputPrecision argument of CreateFont.
        /// </summary>
        Default = 0
    }
}
