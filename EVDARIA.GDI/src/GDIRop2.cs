namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI foreground mix mode.
    /// </summary>
    public enum GDIRop2
    {
        /// <summary>
        /// Modes for SetROP2. Undefined is never sent to GDI.
        /// </summary>
        Undefined = 0,
        XorPen = 7,
        CopyPen = 13
    }
}
