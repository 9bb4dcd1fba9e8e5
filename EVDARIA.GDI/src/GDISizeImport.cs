namespace EVDARIA.GDI
{
    /// <summary>
    /// Import Size structure.
    /// </summary>
    struct GDISizeImport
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
