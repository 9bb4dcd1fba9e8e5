namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI pixel format to BitmapInfoHeader.
    /// </summary>
    public enum GDIPixelFormt
    {
        /// <summary>
        /// These are local selectors and not native constants.
        /// </summary>
        RGB8 = 0,
        RGB24 = 1,
        RGB32 = 2
    }
}
