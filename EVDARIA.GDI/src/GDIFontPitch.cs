namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI font pitch.
    /// </summary>
    public enum GDIFontPitch
    {
        /// <summary>
        /// The low bits of the CreateFont pitch-and-family argument.
        /// </summary>
        Default = 0,
        Fixed = 1,
        Variable = 2
    }
}
