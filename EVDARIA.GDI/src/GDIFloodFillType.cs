namespace EVDARIA.GDI
{
    /// <summary>
    /// Flood fill type.
    /// </summary>
    public enum GDIFloodFillType
    {
        /// <summary>
        /// dwFillType values accepted by ExtFloodFill.
        /// </summary>
        Border = 0,
        Surface = 1
    }
}
