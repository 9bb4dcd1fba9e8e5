namespace EVDARIA.GDI
{
    /// <summary>
    /// GDI Red-Green-Blue color.
    /// </summary>
    public struct GDIRGBQuad
    {
        /// <summary>
        /// Blue part.
        /// </summary>
        public byte m_byBlue;

        /// <summary>
        /// Green part.
        /// </summary>
        public byte m_byGreen;

        /// <summary>
        /// Red part.
        /// </summary>
        public byte m_byRed;

        /// <summary>
        /// Alignment to 32 bits.
        /// </summary>
        public byte m_byReserved;
    }
}
