/*
 * Draws small markers at data points of a line diagram series through a CGDIDC device context. The
 * parameter class holds a marker type, color and size, and the abstract base keeps a DC, color and
 * size that each subclass uses in its Draw override. Each Draw centers its shape on the given
 * point, selects a fresh pen and/or brush in the marker color, draws, then calls Reset on the DC.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using EVDARIA.GDI;



namespace EVDARIA.DataView
{
    // Class for the parameters from line diagram series markers
    public class CLineDiagramSeriesMarkerParameter
    {

        /// <summary>
        /// Marker shape; None is the default.
        /// </summary>
        public LineDiagramSeriesMarkerType m_Type;
        public Color m_Color;
        /// <summary>
        /// Marker edge length in pixels; this class does not force it odd, unlike the marker base
        /// class.
        /// </summary>
        public int m_nSize;

        public CLineDiagramSeriesMarkerParameter()
        {
            m_Type = LineDiagramSeriesMarkerType.None;
            m_Color = Color.Black;
            m_nSize = 5;
        }

        public CLineDiagramSeriesMarkerParameter(LineDiagramSeriesMarkerType Type, Color Color, int nSize = 5)
        {
            m_Type = Type;
            m_Color = Color;
            m_nSize = nSize;
        }

    }



    // Base class for line diagram series markers
    public abstract class CLineDiagramSeriesMarker
    {

        /// <summary>
        /// Starts as None and is overwritten by each subclass constructor after the base
        /// constructor runs.
        /// </summary>
        protected LineDiagramSeriesMarkerType m_Type;
        /// <summary>
        /// Target device context; when null, Draw does nothing.
        /// </summary>
        protected CGDIDC m_DC;
        protected Color m_Color;
        protected int m_nSize;

        public CLineDiagramSeriesMarker(CGDIDC DC, Color Color, int nSize = 5)
        {
            m_Type = LineDiagramSeriesMarkerType.None;
            m_DC = DC;
            m_Color = Color;
            m_nSize = nSize;
            // Forces an odd size so the shape is symmetric around the center pixel: 4 becomes 5,
            // half is 2, and the shape starts 2 pixels left and up of the point.
            if ( m_nSize % 2 == 0 ) { m_nSize++; }
        }

        /// <summary>
        /// Draws the marker centered on (nX, nY) in device context coordinates.
        /// </summary>
        public abstract void Draw(int nX, int nY);

    }



    // Class for line diagram series cross marker
    public class CLineDiagramSeriesMarkerCross : CLineDiagramSeriesMarker
    {

        public CLineDiagramSeriesMarkerCross(CGDIDC DC, Color Color, int nSize = 5)
            : base(DC, Color, nSize)
        {
            m_Type = LineDiagramSeriesMarkerType.Cross;
        }

        public override void Draw(int nX, int nY)
        {
            if ( m_DC != null )
            {
                // Example: nX = 10, size 5 gives a left edge of 8, so the horizontal stroke runs
                // from 8 to 13.
                int nX_Left = nX - m_nSize / 2;
                int nY_Up = nY - m_nSize / 2;
                // One-pixel solid pen; strokes only, no brush is needed for the cross.
                CGDIPen Pen = new CGDIPen(GDIPenStyle.Solid, 1, m_Color);
                if ( Pen != null ) { m_DC.Pen = Pen; }
                // Draw horizontal line
                m_DC.MoveTo(nX_Left, nY);
                m_DC.LineTo(nX_Left + m_nSize, nY);
                // Draw vertical line
                m_DC.MoveTo(nX, nY_Up);
                // The vertical stroke crosses the horizontal one at (nX, nY).
                m_DC.LineTo(nX, nY_Up + m_nSize);
                // Reset GDI DC
                m_DC.Reset();
            }
        }

    }



    // Class for line diagram series square marker
    public class CLineDiagramSeriesMarkerSquare : CLineDiagramSeriesMarker
    {

        public CLineDiagramSeriesMarkerSquare(CGDIDC DC, Color Color, int nSize = 5)
            : base(DC, Color, nSize)
        {
            m_Type = LineDiagramSeriesMarkerType.Square;
        }

        public override void Draw(int nX, int nY)
        {
            if (m_DC != null)
            {
                // Create rectangle
                Rectangle Rect = new Rectangle(nX - m_nSize / 2, nY - m_nSize / 2, m_nSize, m_nSize);
                // Filled with the brush only, so the square has no separate outline.
                CGDIBrush Brush = new CGDIBrush(GDIBrushStyle.Solid, m_Color);
                if ( Brush != null ) { m_DC.FillRect(Rect, Brush); }
                // Runs after the fill.
                m_DC.Reset();
            }
        }

    }



    // Class for line diagram series circle marker
    public class CLineDiagramSeriesMarkerCircle : CLineDiagramSeriesMarker
    {

        public CLineDiagramSeriesMarkerCircle(CGDIDC DC, Color Color, int nSize = 5)
            : base(DC, Color, nSize)
        {
            m_Type = LineDiagramSeriesMarkerType.Circle;
        }

        public override void Draw(int nX, int nY)
        {
            if (m_DC != null)
            {
                // Create rectangle
                Rectangle Rect = new Rectangle(nX - m_nSize / 2, nY - m_nSize / 2, m_nSize, m_nSize);
                CGDIPen Pen = new CGDIPen(GDIPenStyle.Solid, 1, m_Color);
                CGDIBrush Brush = new CGDIBrush(GDIBrushStyle.Solid, m_Color);
                // Pen and brush share the marker color, so the outline matches the fill.
                if ( ( Pen != null ) && ( Brush != null ) ) { m_DC.Pen = Pen; m_DC.Brush = Brush; m_DC.Ellipse(Rect); }
                // Runs after the ellipse is drawn.
                m_DC.Reset();
            }
        }
    
    }



    // Class for line diagram series diamond marker
    public class CLineDiagramSeriesMarkerDiamond : CLineDiagramSeriesMarker
    {

        public CLineDiagramSeriesMarkerDiamond(CGDIDC DC, Color Color, int nSize = 5)
            : base(DC, Color, nSize)
        {
            m_Type = LineDiagramSeriesMarkerType.Diamond;
        }

        public override void Draw(int nX, int nY)
        {
            if ( m_DC != null )
            {
                int nX_Left = nX - m_nSize / 2;
                int nY_Up = nY - m_nSize / 2;
                Point[] Points = new Point[4];
                if (Points != null)
                {
                    // Corners in order left, top, right, bottom; for nX = 10, nY = 20, size 5 they
                    // are (8,20), (10,18), (13,20), (10,23).
                    Points[0] = new Point(nX_Left, nY);
                    Points[1] = new Point(nX, nY_Up);
                    Points[2] = new Point(nX_Left + m_nSize, nY);
                    Points[3] = new Point(nX, nY_Up + m_nSize);
                    CGDIPen Pen = new CGDIPen(GDIPenStyle.Solid, 1, m_Color);
                    CGDIBrush Brush = new CGDIBrush(GDIBrushStyle.Solid, m_Color);
                    // The polygon is outlined with the pen and filled with the brush, both in the
                    // marker color.
                    if ( ( Pen != null ) && ( Brush != null ) ) { m_DC.Pen = Pen; m_DC.Brush = Brush; m_DC.Polygon(Points); }
                    // Runs after the polygon is drawn.
                    m_DC.Reset();
                }            
            }
        }

    }
}
