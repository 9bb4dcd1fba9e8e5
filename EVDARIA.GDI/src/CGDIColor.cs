/*
 * Holds one colour as separate red, green and blue bytes. It converts that colour to and from
 * System.Drawing.Color, and to the packed integer layout GDI uses for COLORREF. The implicit Int32
 * conversion lets a CGDIColor be assigned straight into native structs, as the brush code does.
 */
using System;

namespace EVDARIA.GDI
{
    //====================================================================
    public class CGDIColor
    {
        //================================================================
        // Attributes
        //----------------------------------------------------------------
        private byte m_byRed;
        private byte m_byGreen;
        private byte m_byBlue;

        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public CGDIColor()
        {
            m_byRed = m_byGreen = m_byBlue = 0;
        }
        //--------------------------------------------------------

        public CGDIColor(byte byRed, byte byGreen, byte byBlue)
        {
            m_byRed = byRed;
            m_byGreen = byGreen;
            m_byBlue = byBlue;
        }
        //--------------------------------------------------------
        public CGDIColor(System.Drawing.Color Col)
        {
            m_byRed = Col.R;
            m_byGreen = Col.G;
            m_byBlue = Col.B;
        }

        #region Operations
        //================================================================
        public byte byRed
        {
            get { return m_byRed; }
            set { m_byRed = value; }
        }
        //--------------------------------------------------------
        public byte byGreen
        {
            get { return m_byGreen; }
            set { m_byGreen = value; }
        }
        //--------------------------------------------------------
        public byte byBlue
        {
            get { return m_byBlue; }
            set { m_byBlue = value; }
        }
        //--------------------------------------------------------
        public System.Drawing.Color ToColor()
        {
            // FromArgb with three components sets alpha to 255, so the result is always opaque.
            return System.Drawing.Color.FromArgb(m_byRed, m_byGreen, m_byBlue);
        }
        //--------------------------------------------------------
        public void FromColor(System.Drawing.Color Col)
        {
            // The source colour's alpha is dropped; only the three colour bytes are kept.
            m_byRed = Col.R;
            m_byGreen = Col.G;
            m_byBlue = Col.B;
        }
        //--------------------------------------------------------
        public static int RGB(byte byRed, byte byGreen, byte byBlue)
        {
            // Red goes in the low byte and blue in bits 16 to 23; for red 255, green 128, blue 0
            // this gives 0 + 32768 + 255 = 33023, or 0x0080FF.
            return (byBlue << 16) + (byGreen << 8) + byRed;
        }
        //--------------------------------------------------------
        public static implicit operator Int32(CGDIColor Color)
        {
            // Same packing as RGB, applied to this instance's bytes, so the object can be assigned
            // straight into an int field such as a brush colour.
            return (Color.byBlue << 16) + 
                   (Color.byGreen << 8) +
                   (Color.byRed);
        }

        #endregion //Operations

    }//CGDIColor

}
