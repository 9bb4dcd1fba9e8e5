namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI brush style.
    /// </summary>
    public enum GDIBrushStyle
    {
        /// <summary>
        /// lbStyle of the logical brush passed to CreateBrushIndirect.
        /// </summary>
        Solid = 0,
        Null = 1
    }
}
