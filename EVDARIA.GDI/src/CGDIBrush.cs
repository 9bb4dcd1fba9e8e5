/*
 * Wraps a native GDI brush handle built from a style and an RGB colour. Each constructor,
 * CreateBrush overload and property setter does the same three things: it stores the new style or
 * colour, frees any handle it already holds through the base class's DeleteGDIObject, and calls
 * the private CreateBrush. That method fills a LOGBRUSH-shaped struct and passes it to
 * CreateBrushIndirect. The resulting handle stays in the inherited m_hObject until the next change
 * or the finalizer.
 */
using System;
using System.Drawing;

namespace EVDARIA.GDI
{
    //====================================================================
    public class CGDIBrush : CGDIObject
    {
        //================================================================
        // Attributes
        //----------------------------------------------------------------
        private GDIBrushStyle m_Style;
        private CGDIColor m_Color;
        /// <summary>
        /// Kept as a field so that the fixed statement in CreateBrush can pin it while its address
        /// goes to the native call.
        /// </summary>
        private GDILogBrush m_LogBrush;

        //================================================================
        // Constructors
        //----------------------------------------------------------------
        public CGDIBrush()
        {
            m_Style = GDIBrushStyle.Solid;
            m_Color = new CGDIColor();
            m_hObject = CreateBrush();
        }
        //--------------------------------------------------------
        public CGDIBrush(GDIBrushStyle Style, CGDIColor Color)
        {
            m_Style = Style;
            m_Color = Color;
            m_hObject = CreateBrush();
        }
        //--------------------------------------------------------
        public CGDIBrush(GDIBrushStyle Style,
                         byte byRed, byte byGreen, byte byBlue)
        {
            m_Style = Style;
            m_Color = new CGDIColor(byRed, byGreen, byBlue);
            m_hObject = CreateBrush();
        }
        //--------------------------------------------------------
        public CGDIBrush(GDIBrushStyle Style, Color Color)
        {
            m_Style = Style;
            m_Color = new CGDIColor();
            if (m_Color != null)
            {
                m_Color.FromColor(Color);
            }
            m_hObject = CreateBrush();
        }

        #region Operations
        //================================================================
        public bool CreateBrush(GDIBrushStyle Style, CGDIColor Color)
        {
            // The old handle is deleted before the fields change, so a handle read earlier from
            // hObject no longer refers to a live brush.
            DeleteGDIObject();
            m_Style = Style;
            // The caller's CGDIColor is kept by reference, so changing it later alters what Color
            // returns but not the native brush until that brush is rebuilt.
            m_Color = Color;
            m_hObject = CreateBrush();

            // Always true; the native result is not checked, so a failed creation shows only as a
            // zero hObject.
            return true;
        }
        //--------------------------------------------------------
        public bool CreateBrush(GDIBrushStyle Style,
                                byte byRed, byte byGreen, byte byBlue)
        {
            DeleteGDIObject();
            m_Style = Style;
            m_Color = new CGDIColor(byRed, byGreen, byBlue);
            m_hObject = CreateBrush();

            return true;
        }
        //--------------------------------------------------------
        public bool CreateBrush(GDIBrushStyle Style, Color Color)
        {
            DeleteGDIObject();
            m_Style = Style;
            // A new colour object is taken, so a CGDIColor shared with another brush or the
            // caller keeps its value.
            m_Color = new CGDIColor(Color);
            m_hObject = CreateBrush();

            return true;
        }
        //--------------------------------------------------------
        public GDIBrushStyle Style
        {
            get { return m_Style; }
            set 
            { 
                m_Style = value;
                DeleteGDIObject();
                m_hObject = CreateBrush();
            }
        }
        //--------------------------------------------------------
        public Color Color
        {
            // A new Color is built from the stored bytes on each read, with alpha 255, as FromArgb
            // gives for three components.
            get { return m_Color.ToColor(); }
            set 
            { 
                m_Color = new CGDIColor(value);
                DeleteGDIObject();
                m_hObject = CreateBrush();
            }
        }
        //--------------------------------------------------------

        #endregion //Operations

        //================================================================
        // Internal operations
        //----------------------------------------------------------------
        #region Internal operations
        //--------------------------------------------------------
        private unsafe IntPtr CreateBrush()
        {
            // Style values 0 and 1 are passed through as the LOGBRUSH style; every later value
            // becomes style 2, the hatched style, with the hatch index counted from 0, so enum
            // value 5 gives hatch 3.
            if ((int)m_Style < 2)
            {
                m_LogBrush.m_uiStyle = (uint)m_Style;
                m_LogBrush.m_nHatch = 0;
            }
            else
            {
                m_LogBrush.m_uiStyle = 2;
                m_LogBrush.m_nHatch = (int)m_Style - 2;
            }
            // Goes through CGDIColor's implicit int conversion, which packs the bytes as
            // 0x00BBGGRR.
            m_LogBrush.m_nColor = m_Color;
            fixed (GDILogBrush* p = &m_LogBrush)
            {
                return CGDIImport.CreateBrushIndirect(p);
            } //p
        }
        //--------------------------------------------------------
        #endregion //Internal operations

    }//CGDIBrush

}
