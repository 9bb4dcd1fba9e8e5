namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI stretching mode.
    /// </summary>
    public enum GDIStretchMode
    {
        /// <summary>
        /// Modes for SetStretchBltMode. Halftone also expects the brush origin to be reset.
        /// </summary>
        None = 0,
        BlackOnWhite = 1,
        WhiteOnBlack = 2,
        ColorOnColor = 3,
        Halftone = 4
    }
}
