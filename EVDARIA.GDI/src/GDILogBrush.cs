namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI logical brush.
    /// </summary>
    struct GDILogBrush
    {
        /// <summary>
        /// GDI brush style.
        /// </summary>
        public uint m_uiStyle;

        /// <summary>
        /// GDI brush color.
        /// </summary>
        public int m_nColor;

        /// <summary>
        /// GDI brush hatch.
        /// </summary>
        public int m_nHatch;
    }
}
