using System.Drawing;

namespace EVDARIA.GDI
{
    /// <summary>
    /// Pen class
    /// </summary>
    public class CGDIPen : CGDIObject
    {
        /// <summary>
        /// Pen style.
        /// </summary>
        private GDIPenStyle m_Style;

        /// <summary>
        /// Pen width.
        /// </summary>
        private int m_nWidth;

        /// <summary>
        /// Pen color.
        /// </summary>
        private CGDIColor m_Color;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public CGDIPen()
        {
            // The default pen is solid black and one unit wide. The native handle is created at
            // once, so the object is usable right after construction.
            this.m_Style = GDIPenStyle.Solid;
            this.m_nWidth = 1;
            this.m_Color = new CGDIColor();
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="Style">Pen style.</param>
        /// <param name="nWidth">Pen width.</param>
        /// <param name="Color">Pen color.</param>
        public CGDIPen(GDIPenStyle Style, int nWidth, CGDIColor Color)
        {
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            this.m_Color = Color;
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="Style">Pen style.</param>
        /// <param name="nWidth">Pen width.</param>
        /// <param name="byRed">Pen red value.</param>
        /// <param name="byGreen">Pen green value.</param>
        /// <param name="byBlue">Pen blue value.</param>
        public CGDIPen(GDIPenStyle Style, int nWidth, byte byRed, byte byGreen, byte byBlue)
        {
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            this.m_Color = new CGDIColor(byRed, byGreen, byBlue);
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="Style">Pen style.</param>
        /// <param name="nWidth">Pen width.</param>
        /// <param name="Color">Pen color as local color.</param>
        public CGDIPen(GDIPenStyle Style, int nWidth, System.Drawing.Color Color)
        {
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            this.m_Color = new CGDIColor(Color);
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
        }

        /// <summary>
        /// Creates a logical pen that has the specified style, width, and color.
        /// </summary>
        /// <param name="Style">Style of the new pen.</param>
        /// <param name="nWidth">Width of the new pen, in logical units.</param>
        /// <param name="Color">Color of the pen.</param>
        /// <returns>Always true.</returns>
        public bool CreatePen(GDIPenStyle Style, int nWidth, CGDIColor Color)
        {
            // The old native pen is released before the handle is overwritten, otherwise it would
            // leak.
            this.DeleteGDIObject();
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            // The passed CGDIColor is stored as given, not copied.
            this.m_Color = Color;
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            return true;
        }

        /// <summary>
        /// Creates a logical pen that has the specified style, width, and color.
        /// </summary>
        /// <param name="Style">Style of the new pen.</param>
        /// <param name="nWidth">Width of the new pen, in logical units.</param>
        /// <param name="byRed">Red pen color value.</param>
        /// <param name="byGreen">Green pen color value.</param>
        /// <param name="byBlue">Blue pen color value.</param>
        /// <returns>Always true.</returns>
        public bool CreatePen(GDIPenStyle Style, int nWidth, byte byRed, byte byGreen, byte byBlue)
        {
            this.DeleteGDIObject();
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            this.m_Color = new CGDIColor(byRed, byGreen, byBlue);
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            return true;
        }

        /// <summary>
        /// Creates a logical pen that has the specified style, width, and color.
        /// </summary>
        /// <param name="Style">Style of the new pen.</param>
        /// <param name="nWidth">Width of the new pen, in logical units.</param>
        /// <param name="Color">Color of the pen as local color.</param>
        /// <returns>Always true.</returns>
        public bool CreatePen(GDIPenStyle Style, int nWidth, System.Drawing.Color Color)
        {
            this.DeleteGDIObject();
            this.m_Style = Style;
            this.m_nWidth = nWidth;
            // Takes a new colour object, so any other holder of the CGDIColor stored before keeps
            // its value.
            this.m_Color = new CGDIColor(Color);
            this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            return true;
        }

        /// <summary>
        /// Property bit Style get and set property
        /// </summary>
        public GDIPenStyle Style
        {
            get { return this.m_Style; }
            set 
            { 
                // Every setter rebuilds the native pen, because a GDI pen cannot be changed after
                // it is created. A handle that is currently selected into a DC gets deleted in the
                // process.
                this.m_Style = value;
                this.DeleteGDIObject();
                this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            }
        }

        /// <summary>
        /// Property bit nWidth get and set property
        /// </summary>
        public int nWidth
        {
            get { return this.m_nWidth; }
            set 
            {
                this.m_nWidth = value;
                this.DeleteGDIObject();
                this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            }
        }

        /// <summary>
        /// Property bit Color get and set property
        /// </summary>
        public System.Drawing.Color Color
        {
            get { return this.m_Color.ToColor(); }
            set 
            {
                this.m_Color = new CGDIColor(value);
                this.DeleteGDIObject();
                this.m_hObject = CGDIImport.CreatePen((int)this.m_Style, this.m_nWidth, (int)this.m_Color);
            }
        }
    }
}
