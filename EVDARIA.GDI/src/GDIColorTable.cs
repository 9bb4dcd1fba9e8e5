namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI color table.
    /// </summary>
    public enum GDIColorTable
    {
        /// <summary>
        /// dwColorUsed values for SetDIBitsToDevice and StretchDIBits.
        /// </summary>
        RGB = 0,
        Palette = 1
    }
}
