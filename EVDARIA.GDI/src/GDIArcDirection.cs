namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI arc direction.
    /// </summary>
    public enum GDIArcDirection
    {
        /// <summary>
        /// Values match the native AD_COUNTERCLOCKWISE and AD_CLOCKWISE constants.
        /// </summary>
        CounterClockwise = 0x00000001,
        Clockwise = 0x0000002
    }
}
