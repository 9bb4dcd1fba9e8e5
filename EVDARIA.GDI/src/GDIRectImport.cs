namespace EVDARIA.GDI
{
    /// <summary>
    /// Import Rect structure.
    /// </summary>
    struct GDIRectImport
    {
        /// <summary>
        /// Left value.
        /// </summary>
        public int m_nLeft;

        /// <summary>
        /// Top value.
        /// </summary>
        public int m_nTop;

        /// <summary>
        /// Right value.
        /// </summary>
        public int m_nRight;

        /// <summary>
        /// Bottom value.
        /// </summary>
        public int m_nBottom;
    }
}
