namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI compression type.
    /// </summary>
    public enum GDICompression
    {
        /// <summary>
        /// Values stored in m_dwCompression of GDIBitmapInfoHeader.
        /// </summary>
        RGB = 0,
        BitFields = 3
    }
}
