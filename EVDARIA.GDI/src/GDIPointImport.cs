namespace EVDARIA.GDI
{
    /// <summary>
    /// Import-Point structure.
    /// </summary>
    struct GDIPointImport
    {
        /// <summary>
        /// X-axis value.
        /// </summary>
        public int m_nX;

        /// <summary>
        /// Y-axis value.
        /// </summary>
        public int m_nY;
    }
}
