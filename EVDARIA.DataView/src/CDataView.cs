using EVDARIA.Common.ThreadSafeControls;
using EVDARIA.GDI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVDARIA.DataView
{
    // Mouse action parameters  
    public enum DataViewMouseAction
    {
        Zoom = 0,             // zoom
        RangeRectangle,       // rectangle window for range selection 
        RangeEllipse,         // ellipse window for range selection
        RangePolygon,         // polygon window for range selection 
        GetPositionValues,    // get position

        None = -1             // no mouse action defined
    }; // DataViewMouseAction

    // Mouse event value  
    public enum DataViewMouseEvent
    {
        Down = 0,        // mouse button clicked 
        Move,            // mouse moved
        Up,              // mouse button released
        RangeFinished    // range selection completet (only for polygon)
    }; // DataViewMouseEvent

    // data view: base class for all data view classes
    public abstract class CDataView
    {
        // delegate for client draw function after view draw
        public delegate void AfterDrawFunc();
        public event AfterDrawFunc AfterDraw;

        // delegate for client mouse pos function
        public delegate void MousePosMMFunc(DataViewMouseAction MousAction, double dX, double dY, bool bValid);
        public event MousePosMMFunc MousePosMM;

        // delegate for client mouse cursor function
        public delegate void ChangeMouseCursorFunc(Cursor NewCursor);
        public event ChangeMouseCursorFunc ChangeMouseCursor;

        // delegate for zoom function
        public delegate void OnZoomFunc(bool bReset);
        public event OnZoomFunc OnZoom;

        // delegate for common mouse function
        public delegate void CommonMouseFunc(DataViewMouseParameter Parameter);
        public event CommonMouseFunc CommonMouseEvent;

        // member variabales
        protected Control m_ParentCtrl;
        protected CGDIDC m_DC;

        protected DataViewParameter m_Parameter;

        protected CGDIPen m_PenFrame;
        protected CGDIPen m_PenScale;

        protected CGDIBrush m_BrushBack;

        protected CGDIFont m_FontScale;
        protected CGDIFont m_FontScaleCaptX;
        protected CGDIFont m_FontScaleCaptY;

        protected Rectangle m_ChartRect;
        protected RectangleF m_ChartRectRel;
        protected Rectangle m_FrameRect;
        protected RectangleF m_ChartRectZoom;
        protected bool m_bClearParentRect;

        protected float m_fCurrZoomX0;
        protected float m_fCurrZoomY0;
        protected float m_fCurrRangeX0;
        protected float m_fCurrRangeY0;
        
        protected double m_dMinScaleXZ;
        protected double m_dMaxScaleXZ;

        protected double m_dMinScaleYZ;
        protected double m_dMaxScaleYZ;

        protected bool m_bCanDraw;

        protected DataViewMouseAction m_MouseAction;

        protected int m_nParentHeight0;
        protected bool m_bNoHeightChange;

        protected bool m_bScaleView;

        private const int m_cnMaxTimerTicks = 3;  // no. of max. timer ticks during start up

        private int m_nTimerTick;
        private Timer m_InitTimer;

        private bool m_bCanZoom;
        private bool m_bAddZoomEnabled;

        // construcor
        public CDataView(Control ParentCtrl)
        {
            Init(ParentCtrl);

            // The parent height at construction, used when m_bNoHeightChange is set.
            m_nParentHeight0 = (ParentCtrl != null) ? ParentCtrl.Height : 0;

            m_bCanZoom = m_bAddZoomEnabled = false;

            m_bScaleView = false;
            m_bClearParentRect = false;
        }
        public CDataView(Control ParentCtrl, ref RectangleF ChartRectRel)
        {
            Init(ParentCtrl);

            m_ChartRectRel = ChartRectRel;

            m_nParentHeight0 = (ParentCtrl != null) ? ParentCtrl.Height : 0;

            m_bCanZoom = m_bAddZoomEnabled = false;

            m_bScaleView = false;
            m_bClearParentRect = false;
        } // CDataView

        // constructur for bar views
        public CDataView(Control ParentCtrl, float fChartWidthRel, int nY0, int nHeight)
        {
            Init(ParentCtrl);

            if (ParentCtrl != null)
            {
                // Centres the chart horizontally. Example: width 0.6 gives X 0.2.
                m_ChartRectRel.X = (float)((1.0 - fChartWidthRel) / 2.0);
                m_ChartRectRel.Width = fChartWidthRel;

                // The pixel height becomes a fraction of the parent. Example: 100 of 400 gives
                // 0.25, centred at Y 0.375.
                m_ChartRectRel.Height = (float)nHeight / (float)ParentCtrl.Height;
                m_ChartRectRel.Y = (float)((1.0 - m_ChartRectRel.Height) / 2.0);
            } // if

            m_nParentHeight0 = (ParentCtrl != null) ? ParentCtrl.Height : 0;
            
            m_bCanZoom = m_bAddZoomEnabled = false;

            m_bScaleView = false;
            m_bClearParentRect = false;
        } // CDataView

        // constructur
        public CDataView(Control ParentCtrl, float fChartWidthRel, float fChartHeightRel)
        {
            Init(ParentCtrl);

            if (ParentCtrl != null)
            {
                m_ChartRectRel.X = (float)((1.0 - fChartWidthRel) / 2.0);
                m_ChartRectRel.Y = (float)((1.0 - fChartHeightRel) / 2.0);
                m_ChartRectRel.Width = fChartWidthRel;
                m_ChartRectRel.Height = fChartHeightRel;
            }

            m_nParentHeight0 = (ParentCtrl != null) ? ParentCtrl.Height : 0;

            m_bCanZoom = m_bAddZoomEnabled = false;

            m_bScaleView = false;
            m_bClearParentRect = false;
        } // CDataView

        /// <summary>
        /// Zoom()
        /// 
        /// function for zooming the view content

        /// Param:
        /// RectangleF ZoomRect: rectangle for zooming

        /// Return value:
        /// none
        /// </summary>
        public virtual void Zoom(RectangleF ZoomRect)
        {
            // fit zoom rectangle
            if (ZoomRect.X < 0.0f) ZoomRect.X = 0.0f;
            // Clamps the rectangle into the unit square. A width or height of zero is kept, and
            // that gives a zoomed range of zero span.
            if (ZoomRect.X > 1.0f) ZoomRect.X = 1.0f;
            if (ZoomRect.Y < 0.0f) ZoomRect.Y = 0.0f;
            if (ZoomRect.Y > 1.0f) ZoomRect.Y = 1.0f;

            if (ZoomRect.Width < 0.0f) ZoomRect.Width = 0.0f;
            if (ZoomRect.Width + ZoomRect.X > 1.0f) ZoomRect.Width = 1.0f - ZoomRect.X;

            if (ZoomRect.Height < 0.0f) ZoomRect.Height = 0.0f;
            if (ZoomRect.Height + ZoomRect.Y > 1.0f) ZoomRect.Height = 1.0f - ZoomRect.Y;

            // Stored clamped, because mouse mapping uses it as the current zoom.
            m_ChartRectZoom = ZoomRect;

            double dDist = m_Parameter.m_dMaxScaleX - m_Parameter.m_dMinScaleX;

            // Maps fractions of the full range to values. Example: range 0..10, Left 0.2, Right
            // 0.5 gives 2..5.
            m_dMinScaleXZ = m_Parameter.m_dMinScaleX + ZoomRect.Left * dDist;
            m_dMaxScaleXZ = m_Parameter.m_dMinScaleX + ZoomRect.Right * dDist;
            
            dDist = m_Parameter.m_dMaxScaleY - m_Parameter.m_dMinScaleY;

            // y axis upside down
            m_dMaxScaleYZ = m_Parameter.m_dMinScaleY + (1.0 - ZoomRect.Top) * dDist;
            m_dMinScaleYZ = m_Parameter.m_dMinScaleY + (1.0 - ZoomRect.Bottom) * dDist;
            
            // draw view
            Draw();

            // call client function
            if (OnZoom != null) OnZoom(false);
        } // Zoom

        /// <summary>
        /// ResetZoom()
        /// 
        /// resets the zoom of the view content

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        public virtual void ResetZoom()
        {
            m_ChartRectZoom.X = 0.0f;
            m_ChartRectZoom.Y = 0.0f;
            m_ChartRectZoom.Width = 1.0f;
            m_ChartRectZoom.Height = 1.0f;

            m_dMinScaleXZ = m_Parameter.m_dMinScaleX;
            m_dMaxScaleXZ = m_Parameter.m_dMaxScaleX;

            m_dMinScaleYZ = m_Parameter.m_dMinScaleY;
            m_dMaxScaleYZ = m_Parameter.m_dMaxScaleY;

            // draw view
            Draw();

            // call client function
            if (OnZoom != null) OnZoom(true);
        } // ResetZoom

        /// <summary>
        /// Draw()
        /// 
        /// draws the data view

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        public virtual void Draw()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null || !m_bCanDraw) return;

            // clear view 
            Clear();

            // update drawing tool
            UpdateDrawingTools();

            // calculate chart rectangle from rel. chart rectangle
            m_ChartRect.X = (int)((double)m_ChartRectRel.X * m_ParentCtrl.Width);
            m_ChartRect.Y = (int)((double)m_ChartRectRel.Y * m_ParentCtrl.Height);
            // Example: relative width 0.8 and a parent width of 500 gives 400 px.
            m_ChartRect.Width = (int)((double)m_ChartRectRel.Width * m_ParentCtrl.Width);

            // With m_bNoHeightChange the chart height stays tied to the parent height saved at
            // construction, so resizing does not stretch it vertically.
            m_ChartRect.Height = (m_bNoHeightChange) ? (int)((double)m_ChartRectRel.Height * m_nParentHeight0) :
                                                       (int)((double)m_ChartRectRel.Height * m_ParentCtrl.Height);

            // clear view 
            Clear();

            // prepare drawing
            Prepare();

            // draw frame
            DrawFrame();

            // draw 
            OnDraw();

            // draw x and y scale
            if (m_Parameter.m_bUseScaleX)
                DrawScaleX();

            // Order matters: Prepare needs m_ChartRect, and the scales are drawn after OnDraw so
            // ticks and labels lie on top of the data.
            if (m_Parameter.m_bUseScaleY)
                DrawScaleY();

            // client function
            if (AfterDraw != null) AfterDraw();
        } // Draw

        /// <summary>
        /// Refresh()
        /// 
        /// refreshes the data view

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        public virtual void Refresh(bool bDrawFrame = false)
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null || !m_bCanDraw) return;

            // draw 
            OnDraw();

            // draw frame?
            if (bDrawFrame)
            {
                // draw x and y scale
                if (m_Parameter.m_bUseScaleX)
                    DrawScaleX();

                // Refresh does not clear the background or draw the frame. OnDraw draws over what
                // is already there, and the scales are redrawn only on request.
                if (m_Parameter.m_bUseScaleY)
                    DrawScaleY();
            } // draw frame?
            
            // client function
            if (AfterDraw != null) AfterDraw();
        } // Refresh

        /// <summary>
        /// MouseAction 
        /// 
        /// access functions for member variable m_MouseAction
        /// </summary>
        public DataViewMouseAction MouseAction
        {
            get { return m_MouseAction; }
            set { m_MouseAction = value; }
        } // MouseAction

        /// <summary>
        /// Parameter 
        /// 
        /// access functions for member variable m_Parameter
        /// </summary>
        public DataViewParameter Parameter
        {
            get { return m_Parameter; }
            set { m_Parameter = value; }
        } // Parameter

        /// <summary>
        /// bAddZoomEnabled
        /// 
        /// access functions for member variable m_bAddZoomEnabled
        /// </summary>
        public bool bAddZoomEnabled
        {
            get { return m_bAddZoomEnabled; }
            set { m_bAddZoomEnabled = value; }
        }

        /// <summary>
        /// bClearParentRect
        /// 
        /// access functions for member variable m_bClearParentRect
        /// </summary>
        public bool bClearParentRect
        {
            get { return m_bClearParentRect; }
            set { m_bClearParentRect = value; }
        } // bClearParentRect

        /// <summary>
        /// MousePosition()
        /// 
        /// called by mouse mover function
        /// master function for mouse actions

        /// Param:
        /// int nPosX: horizontal position
        ///         Y: vertical position

        /// Return value:
        /// none
        /// </summary>
        protected void MousePosition(bool bValid, bool bGetPositionValues, int nPosX = -1, int nPosY = -1)
        {
            // client function
            if (MousePosMM == null) return;

            // Converts a pixel to a data value inside the framed area. Example: frame X 50, width
            // 200, range 0..10, nPosX 150 gives 5.
            double dX = ((double)(nPosX - m_FrameRect.X) / m_FrameRect.Width)
                      * (m_dMaxScaleXZ - m_dMinScaleXZ) + m_dMinScaleXZ;

            // Measured from the top of the frame; the value is flipped below. Example: frame Y 20,
            // height 100, range 0..50, nPosY 45 gives 12.5 from the top, so the value is 37.5.
            double dY = ((double)(nPosY - m_FrameRect.Y) / m_FrameRect.Height)
                      * (m_dMaxScaleYZ - m_dMinScaleYZ);

            // inverse y position
            dY = m_dMaxScaleYZ - dY;

            // Outside the frame the default positions of -1 are used, so the values are
            // meaningless and the caller gets bValid false.
            DataViewMouseAction MousAction = (bGetPositionValues) ? DataViewMouseAction.GetPositionValues : DataViewMouseAction.None;

            MousePosMM(MousAction, dX, dY, bValid);
        } // MousePosition

        /// <summary>
        /// SetMouseCursor()
        /// 
        /// called by zoom function
        /// sets th mouse cursor

        /// Param:
        /// Cursor NewCursor: mouse cursor

        /// Return value:
        /// none
        /// </summary>
        protected void SetMouseCursor(Cursor NewCursor)
        {
            if (ChangeMouseCursor == null) return;

            ChangeMouseCursor(NewCursor);
        } // SetMouseCursor

        /// <summary>
        /// OnDraw()
        /// 
        /// draws the data view
        /// CDataView base class: empty draw function,
        /// overridden by derived classes

        /// Param:
        /// none

        /// Return value:
        /// none       
        ///
        /// </summary>
        protected virtual void OnDraw()
        {
        } // OnDraw

        /// <summary>
        /// UpdateDrawingTools()
        /// 
        /// updates the drawing tools defines by m_Parameter

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        protected virtual void UpdateDrawingTools()
        {
            // frame pen
            if (m_PenFrame != null) 
                m_PenFrame.CreatePen(GDIPenStyle.Solid,
                    m_Parameter.m_Draw.m_nFrameWidth, m_Parameter.m_Draw.m_FrameColor);

            // scale pen
            if (m_PenScale!= null)
                m_PenScale.CreatePen(GDIPenStyle.Solid,
                    m_Parameter.m_Draw.m_nScaleWidth, m_Parameter.m_Draw.m_ScaleColor);

            // chart background brush
            if (m_BrushBack != null)
                m_BrushBack.CreateBrush(GDIBrushStyle.Solid, m_Parameter.m_BackColor); ;

            // scale font
            if (m_FontScale != null && m_DC != null)
            {
                // The vertical pixels per inch turn the point size into a device height.
                int nDevCaps = m_DC.GetDeviceCaps(GDIDeviceCaps.LogPixelsY);

                m_FontScale.SetDeviceDependedHeight(m_Parameter.m_Draw.m_ScaleText.m_nSize, nDevCaps);
                m_FontScale.FontColor = m_Parameter.m_Draw.m_ScaleText.m_Color;

                m_FontScale.Weight = (m_Parameter.m_Draw.m_ScaleText.m_bBold) ? GDIFontWeight.ExtraBold : GDIFontWeight.Normal;

                m_FontScale.stFontName = m_Parameter.m_Draw.m_ScaleText.m_stFontName;
            } // if

            if (m_FontScaleCaptX != null && m_DC != null)
            {
                // scale x axis font
                int nDevCaps = m_DC.GetDeviceCaps(GDIDeviceCaps.LogPixelsY);

                m_FontScaleCaptX.SetDeviceDependedHeight(m_Parameter.m_Draw.m_ScaleCapt.m_nSize, nDevCaps);
                m_FontScaleCaptX.FontColor = m_Parameter.m_Draw.m_ScaleCapt.m_Color;

                m_FontScaleCaptX.Weight = (m_Parameter.m_Draw.m_ScaleCapt.m_bBold) ? GDIFontWeight.ExtraBold : GDIFontWeight.Normal;

                m_FontScaleCaptX.stFontName = m_Parameter.m_Draw.m_ScaleCapt.m_stFontName;
            } // if

            if (m_FontScaleCaptY != null && m_DC != null)
            {
                // scale y axis font
                int nDevCaps = m_DC.GetDeviceCaps(GDIDeviceCaps.LogPixelsY);

                m_FontScaleCaptY.SetDeviceDependedHeight(m_Parameter.m_Draw.m_ScaleCapt.m_nSize, nDevCaps);
                m_FontScaleCaptY.FontColor = m_Parameter.m_Draw.m_ScaleCapt.m_Color;

                m_FontScaleCaptY.Weight = (m_Parameter.m_Draw.m_ScaleCapt.m_bBold) ? GDIFontWeight.ExtraBold : GDIFontWeight.Normal;

                m_FontScaleCaptY.stFontName = m_Parameter.m_Draw.m_ScaleCapt.m_stFontName;

                // An escapement of 90 degrees draws the y caption vertically.
                m_FontScaleCaptY.dEscapement = 90.0;
            } // if
        } // UpdateDrawingTools

        /// <summary>
        /// Prepare()
        /// 
        /// prepare the data view for drawing the raw data

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        protected virtual void Prepare()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null) return;

            // caculate frame rect. for drawing (from chart rect.)
            m_FrameRect = m_ChartRect;
            // A 5 px margin on each side inside the chart rectangle.
            m_FrameRect.X += 5;
            m_FrameRect.Y += 5;
            m_FrameRect.Width -= 10;
            m_FrameRect.Height -= 10;

            // x axis
            if (m_Parameter.m_bUseScaleX)
            {
                // Tick length is reserved on both sides.
                m_FrameRect.X += m_Parameter.m_Draw.m_nScaleLength;
                m_FrameRect.Width -= 2 * m_Parameter.m_Draw.m_nScaleLength;
            } // if

            // y axis
            if (m_Parameter.m_bUseScaleY)
            {
                m_FrameRect.Y += m_Parameter.m_Draw.m_nScaleLength;
                m_FrameRect.Height -= 2 * m_Parameter.m_Draw.m_nScaleLength;
            } // if

            // prepare scale drawing
            m_DC.Pen = m_PenScale;
            m_DC.Font = m_FontScale;

            // x axis
            double dDist = m_dMaxScaleXZ - m_dMinScaleXZ;

            // Counts the decimals needed so that span * 10^n reaches 100. Example: span 2.5 gives
            // 25, then 250, so 2 decimals. A span of zero or below gives 0 decimals.
            int nDecimals = 0;
            double dDec = dDist;
            while (dDec > 0.0 && dDec < 100.0)
            {
                nDecimals++;
                dDec *= 10.0;
            } // while

            if (m_Parameter.m_bUseScaleX)
            {
                // final size correction for frame x size
                string stScale = "F" + nDecimals.ToString();

                string stText = m_dMaxScaleXZ.ToString(stScale);
                // Each label slot is 1.5 times the wider of the min and max labels. The frame
                // width loses two thirds of that, which is one label width. Example: a 40 px label
                // gives a 60 px slot and 40 px removed.
                int nAdd1 = m_DC.GetTextWidth(stText) * 3 / 2;

                stText = m_dMinScaleXZ.ToString(stScale);
                int nAdd2 = m_DC.GetTextWidth(stText) * 3 / 2;

                int nAdd = (nAdd2 > nAdd1) ? nAdd2 : nAdd1;

                int nAdd3 = m_DC.GetTextHeight("0") * 3 / 2;

                m_FrameRect.Width -= nAdd * 2 / 3;
                m_FrameRect.Height -= nAdd3;
            } // if

            // y axis
            dDist = m_dMaxScaleYZ - m_dMinScaleYZ;

            nDecimals = 0;
            dDec = dDist;
            while (dDec > 0.0 && dDec < 100.0)
            {
                nDecimals++;
                dDec *= 10.0;
            } // while

            if (m_Parameter.m_bUseScaleY)
            {
                // final size correction 
                string stScale = "F" + nDecimals.ToString();

                string stText = m_dMaxScaleYZ.ToString(stScale);
                int nAdd1 = m_DC.GetTextWidth(stText) * 3 / 2;

                stText = m_dMinScaleYZ.ToString(stScale);
                int nAdd2 = m_DC.GetTextWidth(stText) * 3 / 2;

                int nAdd = (nAdd2 > nAdd1) ? nAdd2 : nAdd1;

                int nAdd3 = m_DC.GetTextHeight("0") * 3 / 2;

                // Room to the left of the frame for the y labels plus a 5 px gap.
                m_FrameRect.X += nAdd + 5;
                m_FrameRect.Width -= nAdd + 5;

                // Two thirds of 1.5 text heights is about one text height, kept free for the top
                // or bottom label.
                m_FrameRect.Height -= nAdd3 * 2 / 3;
            } // if

            // x axis capt
            m_DC.Font = m_FontScaleCaptX;
            if (m_Parameter.m_bUseScaleX)
            {
                if (m_Parameter.m_stScaleCaptX != "" || m_Parameter.m_stUnitX != "")
                {
                    string stCapt = m_Parameter.m_stScaleCaptX;

                    if (m_Parameter.m_stUnitX != "")
                        stCapt += " [" + m_Parameter.m_stUnitX + "]";

                    if (m_bScaleView)
                    {
                        // In scale view the x caption sits beside the frame, so the frame is
                        // widened and shifted left by half the caption width.
                        m_FrameRect.X -= (m_DC.GetTextWidth(stCapt) + 5) / 2;
                        m_FrameRect.Width += m_DC.GetTextWidth(stCapt) + 5;
                    } // if       
                    else
                    {
                        m_FrameRect.Height -= (m_DC.GetTextHeight(stCapt) *3 / 2);
                    } // else
                } // if
            } // if

            // y axis capt
            if (m_Parameter.m_bUseScaleY)
            {
                if (m_Parameter.m_stScaleCaptY != "" || m_Parameter.m_stUnitY != "")
                {
                    string stCapt = m_Parameter.m_stScaleCaptY;

                    if (m_Parameter.m_stUnitY != "")
                        stCapt +=  " [" + m_Parameter.m_stUnitY + "]";

                    if (m_bScaleView)
                    {
                        m_FrameRect.Y += (m_DC.GetTextWidth(stCapt) + 5) /2;
                        m_FrameRect.Height += m_DC.GetTextWidth(stCapt) + 5;
                    } // if       
                    else
                    {
                        int nHeight = m_DC.GetTextHeight(stCapt) * 3 / 2;

                        m_FrameRect.X += nHeight;
                        m_FrameRect.Width -= nHeight;
                    } // else
                } // if
            } // if

            // adapt drawing rectangle to user defined aspect ratio
            if (m_Parameter.m_bRealAspectXY && m_dMaxScaleXZ > m_dMinScaleXZ && m_dMaxScaleYZ > m_dMinScaleYZ)
            {
                double? dXScaleFactor = UnitFactor(DataViewAxis.X);
                double? dYScaleFactor = UnitFactor(DataViewAxis.Y);

                if (dXScaleFactor.HasValue && dYScaleFactor.HasValue)
                {
                    // A factor of 1e-20 or less is treated as unusable, and the frame is left
                    // unchanged.
                    if (dXScaleFactor > 1e-20 && dXScaleFactor != null && dYScaleFactor > 1e-20 && dYScaleFactor != null)
                    {
                        double dXDiff = (m_dMaxScaleXZ - m_dMinScaleXZ) * dXScaleFactor.Value;
                        double dYDiff = (m_dMaxScaleYZ - m_dMinScaleYZ) * dYScaleFactor.Value;

                        double dXRatio = (double)m_FrameRect.Width / dXDiff;
                        double dYRatio = (double)m_FrameRect.Height / dYDiff;

                        if (dXRatio > dYRatio)
                        {
                            double dNewWidth = dYRatio / dXRatio * m_FrameRect.Width;

                            m_FrameRect.X += (int)((m_FrameRect.Width - dNewWidth) / 2.0);
                            m_FrameRect.Width = (int)dNewWidth;
                        } // if
                        else
                        {
                            double dNewHeight = dXRatio / dYRatio * m_FrameRect.Height;

                            m_FrameRect.Y += (int)((m_FrameRect.Height - dNewHeight) / 2.0);
                            m_FrameRect.Height = (int)dNewHeight;
                        } // else
                    } // if
                } // if
            } // if
        } // Prepare

        /// <summary>
        /// DrawFrame()
        /// 
        /// draws the frame for the data view
        /// is performed after the chart pane is cleared and the drawing
        /// tools are updated

        /// Param:
        /// none

        /// Return value:
        /// none       
        ///
        /// </summary>
        protected virtual void DrawFrame()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null) return;

            m_DC.Pen = m_PenFrame;

            // A frame collapsed by a small control or by large labels is not drawn.
            if (m_FrameRect.Width > 0 && m_FrameRect.Height > 0)
            {
                m_DC.Rectangle(m_FrameRect);
            } // if
        } // DrawFrame

        /// <summary>
        /// DrawScaleX()
        /// 
        /// draws the scale for x axis

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        protected virtual void DrawScaleX()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null) return;

            // calculate number of scale lines and scale factor
            double dDist = m_dMaxScaleXZ - m_dMinScaleXZ;

            int nDecimals = 0;
            double dDec = dDist;
            while (dDec > 0.0 && dDec < 100.0)
            {
                nDecimals++;
                dDec *= 10.0;
            } // while

            string stScale = "F" + nDecimals.ToString();

            string stText = m_dMaxScaleXZ.ToString(stScale);
            int nAdd1 = m_DC.GetTextWidth(stText) * 3 / 2;

            stText = m_dMinScaleXZ.ToString(stScale);
            int nAdd2 = m_DC.GetTextWidth(stText) * 3 / 2;

            int nAdd = (nAdd2 > nAdd1) ? nAdd2 : nAdd1;
            // The number of ticks is the frame width divided by one label slot, capped at
            // m_nMaxScaleLinesX. Fewer than two ticks draws no scale at all. Example: width 300
            // and a 60 px slot gives 5 ticks.
            int nNoOfScales = (nAdd > 0) ? m_FrameRect.Width / nAdd : 2;

            if (nNoOfScales > m_Parameter.m_nMaxScaleLinesX)
                nNoOfScales = m_Parameter.m_nMaxScaleLinesX;

            if (nNoOfScales < 2) return;

            // The tick step is a whole multiple of 10^-nDecimals. Example: 2 decimals gives 0.01.
            double dScaleFactor = 1.0;
            for (int i = 0; i < nDecimals; i++)
                dScaleFactor *= 0.1;

            double[] dScaleValues;
            dScaleValues = new double[nNoOfScales];

            // This branch builds the ticks around zero. It fills the negative half from index
            // nMaxValNeg downward and the positive half from nNoOfScales / 2 upward. With an odd
            // count both halves write the middle index, starting at 0.
            if (m_dMinScaleXZ < 0.0 && m_dMaxScaleXZ > 0.0 && Math.Abs(m_dMaxScaleXZ - m_dMinScaleXZ) < 1e-10)
            {
                double dScaleNegVal = dScaleFactor;
                int nNeg = (int)(Math.Abs(m_dMinScaleXZ) / (dScaleFactor));
                // Integer division: the multiplier is 0 when nNeg is less than nNoOfScales / 2.
                dScaleFactor *= nNeg / nNoOfScales * 2;

                double dVal = (nNoOfScales % 2 == 0) ? -dScaleFactor / 2.0 : 0.0;
                int nMaxValNeg = (nNoOfScales % 2 == 0) ? nNoOfScales / 2 - 1 : nNoOfScales / 2;

                for (int i = nMaxValNeg; i >= 0; i--)
                {
                    dScaleValues[i] = dVal;
                    dVal -= dScaleFactor;
                } // for

                dScaleFactor = dScaleNegVal;
                int nPos = (int)(Math.Abs(m_dMaxScaleXZ) / (dScaleFactor));
                dScaleFactor *= nPos / nNoOfScales * 2;

                dVal = (nNoOfScales % 2 == 0) ? dScaleFactor / 2.0 : 0.0;

                for (int i = nNoOfScales / 2; i < nNoOfScales; i++)
                {
                    dScaleValues[i] = dVal;
                    dVal += dScaleFactor;
                } // for
            } // if
            else
            {
                // The step uses integer division, and the ticks are centred in the span. Example:
                // range 0..2.5, factor 0.01, 250 units, 5 ticks gives 250 / 4 = 62, so the step is
                // 0.62. The start is (2.5 - 2.48) / 2 = 0.01, so the ticks are 0.01, 0.63, 1.25,
                // 1.87, 2.49.
                int nMaxScale = (int)(dDist / (dScaleFactor));
                dScaleFactor *= nMaxScale / (nNoOfScales - 1);
                double dVal = (dDist - ((nNoOfScales - 1) * dScaleFactor)) / 2.0 + m_dMinScaleXZ;

                for (int i = 0; i < nNoOfScales; i++)
                {
                    dScaleValues[i] = dVal;
                    dVal += dScaleFactor;
                } // for
            } // else

            // prepare scale drawing 
            m_DC.Pen = m_PenScale;
            m_DC.Font = m_FontScale;

            int nY = 0;

            for (int i = 0; i < nNoOfScales; i++)
            {
                // Only the upper end is clamped, so a tick label is never placed right of the
                // frame.
                double dPos = (dScaleValues[i] - m_dMinScaleXZ) / dDist;
                if (dPos > 1.0) dPos = 1.0;

                // One pixel to the left so the tick meets the frame line.
                int nX = (int)(dPos * m_FrameRect.Width + m_FrameRect.X) - 1;
                nY = m_FrameRect.Y + m_FrameRect.Height;
                m_DC.MoveTo(nX, nY);

                nY += m_Parameter.m_Draw.m_nScaleLength;
                m_DC.LineTo(nX, nY);

                string stVal = dScaleValues[i].ToString(stScale);
                nX -= m_DC.GetTextWidth(stVal) / 2;
                nY += 2;
                m_DC.TextOut(stVal, nX, nY);
            } // for

            // x axis capt
            if (m_Parameter.m_stScaleCaptX != "" || m_Parameter.m_stUnitX != "")
            {
                // In scale view the caption goes at the top of the control. Otherwise it goes one
                // text line below the tick labels.
                nY = (m_bScaleView) ? 5 : nY + m_DC.GetTextHeight("0") + 5;

                m_DC.Font = m_FontScaleCaptX;
                string stCapt = m_Parameter.m_stScaleCaptX;

                if (m_Parameter.m_stUnitX != "") stCapt += " [" + m_Parameter.m_stUnitX + "]";

                // In scale view the caption sits 15 px right of the frame. Otherwise it is centred
                // under the frame.
                int nDist = (m_bScaleView) ? m_FrameRect.X + m_FrameRect.Width + 15 : m_FrameRect.X + (m_FrameRect.Width - m_DC.GetTextWidth(stCapt)) / 2;
                m_DC.TextOut(stCapt, nDist, nY);
            } // if
        } // DrawScaleX

        /// <summary>
        /// DrawScaleY()
        /// 
        /// draws the scale for y axis

        /// Param:
        /// none

        /// Return value:
        /// none
        /// </summary>
        protected virtual void DrawScaleY()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null) return;

            // calculate number of scale lines and scale factor
            double dDist = m_dMaxScaleYZ - m_dMinScaleYZ;

            int nDecimals = 0;
            double dDec = dDist;
            while (dDec > 0.0 && dDec < 100.0)
            {
                nDecimals++;
                dDec *= 10.0;
            } // while

            string stScale = "F" + nDecimals.ToString();

            // The vertical tick spacing is 1.5 text heights, so the labels do not overlap.
            int nAdd = m_DC.GetTextHeight("0") * 3 / 2;
            int nNoOfScales = (nAdd > 0) ? m_FrameRect.Height / nAdd : 2;

            if (nNoOfScales > m_Parameter.m_nMaxScaleLinesY)
                nNoOfScales = m_Parameter.m_nMaxScaleLinesY;

            if (nNoOfScales < 2) return;

            double dScaleFactor = 1.0;
            for (int i = 0; i < nDecimals; i++)
                dScaleFactor *= 0.1;

            double[] dScaleValues;
            dScaleValues = new double[nNoOfScales];

            if (m_dMinScaleYZ < 0.0 && m_dMaxScaleYZ > 0.0 && Math.Abs(m_dMaxScaleYZ - m_dMinScaleYZ) < 1e-10)
            {
                double dScaleNegVal = dScaleFactor;
                int nNeg = (int)(Math.Abs(m_dMinScaleYZ) / (dScaleFactor));
                dScaleFactor *= nNeg / nNoOfScales * 2;

                double dVal = (nNoOfScales % 2 == 0) ? -dScaleFactor / 2.0 : 0.0;
                int nMaxValNeg = (nNoOfScales % 2 == 0) ? nNoOfScales / 2 - 1 : nNoOfScales / 2;

                for (int i = nMaxValNeg; i >= 0; i--)
                {
                    dScaleValues[i] = dVal;
                    dVal -= dScaleFactor;
                } // for

                dScaleFactor = dScaleNegVal;
                int nPos = (int)(Math.Abs(m_dMaxScaleYZ) / (dScaleFactor));
                dScaleFactor *= nPos / nNoOfScales * 2;

                dVal = (nNoOfScales % 2 == 0) ? dScaleFactor / 2.0 : 0.0;

                for (int i = nNoOfScales / 2; i < nNoOfScales; i++)
                {
                    dScaleValues[i] = dVal;
                    dVal += dScaleFactor;
                } // for
            } // if
            else
            {
                int nMaxScale = (int)(dDist / (dScaleFactor));
                dScaleFactor *= nMaxScale / (nNoOfScales - 1);
                double dVal = (dDist - ((nNoOfScales - 1) * dScaleFactor)) / 2.0 + m_dMinScaleYZ;

                for (int i = 0; i < nNoOfScales; i++)
                {
                    dScaleValues[i] = dVal;
                    dVal += dScaleFactor;
                } // for
            } // else            

            // prepare scale drawing 
            m_DC.Pen = m_PenScale;
            m_DC.Font = m_FontScale;

            int nX = 0;

            for (int i = 0; i < nNoOfScales; i++)
            {
                double dPos = (dScaleValues[i] - m_dMinScaleYZ) / dDist;
                if (dPos > 1.0) dPos = 1.0;

                nX = m_FrameRect.X;

                // Screen y is inverted, so the smallest value is at the bottom of the frame.
                int nY = (int)((1.0 - dPos) * m_FrameRect.Height + m_FrameRect.Y) - 1;
                m_DC.MoveTo(nX, nY);

                nX -= m_Parameter.m_Draw.m_nScaleLength;
                m_DC.LineTo(nX, nY);

                string stVal = dScaleValues[i].ToString(stScale);
                nX -= m_DC.GetTextWidth(stVal) + 5;
                nY -= m_DC.GetTextHeight(stVal) / 2;
                m_DC.TextOut(stVal, nX, nY);
            } // for

            // y axis capt
            if (m_Parameter.m_stScaleCaptY != "" || m_Parameter.m_stUnitY != "")
            {
                // nX here is the left edge of the last tick label drawn, so the caption sits one
                // text height further left.
                nX = (m_bScaleView) ? nX : nX - m_DC.GetTextHeight("0") - 5;

                m_DC.Font = m_FontScaleCaptY;
                string stCapt = m_Parameter.m_stScaleCaptY;

                if (m_Parameter.m_stUnitY != "") stCapt += " [" + m_Parameter.m_stUnitY + "]";

                // The caption font is rotated by 90 degrees and text runs upward from its start
                // point. Starting half a text width below the centre centres the caption
                // vertically.
                int nDist = (m_bScaleView) ? m_FrameRect.Y - m_DC.GetTextWidth(stCapt) - 5 :
                                             m_FrameRect.Y + (m_FrameRect.Height + m_DC.GetTextWidth(stCapt)) / 2;


                m_DC.TextOut(stCapt, nX, nDist);
            } // if
        } // DrawScaleY

        /// <summary>
        /// Clear()
        /// 
        /// clears the data view

        /// Param:
        /// none

        /// Return value:
        /// none       
        ///
        /// </summary> 
        protected virtual void Clear()
        {
            // preconditions
            if (m_DC == null || m_ParentCtrl == null) return;

            Rectangle ClearRect = m_ChartRect;
            // With the flag set the whole client area is filled, not only the chart rectangle.
            if (m_bClearParentRect) ClearRect = m_ParentCtrl.ClientRectangle;

            // Filled with the parameter background colour.
            CGDIBrush BrushBack = new CGDIBrush(GDIBrushStyle.Solid, m_Parameter.m_BackColor);

            if (ClearRect.Width > 0 && ClearRect.Height > 0) m_DC.FillRect(ClearRect, BrushBack);
        } // Clear

        /// <summary>
        /// UnitFactor()
        /// 
        /// get factor between x and y unit, factor is used for
        /// real aspect mode
        /// 
        /// Param:
        /// DataViewAxis Axis: axis selection for conversion

        /// Return value:
        /// double: conversion factor
        /// </summary>
        protected virtual double? UnitFactor(DataViewAxis Axis)
        {
            // Spans are compared in X units, so the X axis gives 1 and the Y axis how many X units
            // make one Y unit. Both units empty gives 1. Units are matched as exact strings,
            // including the "µ" sign, so any other unit, or only one unit set, falls through to
            // null and the aspect adjustment is skipped. Example: X "nm" and Y "µm" gives 1000.
            if (Axis == DataViewAxis.X)
                return 1.0;

            if (m_Parameter.m_stUnitX == "" && m_Parameter.m_stUnitY == "")
                return 1.0;

            if (m_Parameter.m_stUnitX == "nm")
            {
                if (m_Parameter.m_stUnitY == "nm")
                {
                    return 1.0;
                } // if
                else if (m_Parameter.m_stUnitY == "µm")
                {
                    return 1000.0;
                } // else
                else if (m_Parameter.m_stUnitY == "mm")
                {
                    return 1000000.0;
                } // else
                else if (m_Parameter.m_stUnitY == "cm")
                {
                    return 10000000.0;
                } // else
                else if (m_Parameter.m_stUnitY == "m")
                {
                    return 1000000000.0;
                } // else
            } // if

            if (m_Parameter.m_stUnitX == "µm")
            {
                if (m_Parameter.m_stUnitY == "nm")
                {
                    return 0.001;
                } // if
                else if (m_Parameter.m_stUnitY == "µm")
                {
                    return 1.0;
                } // else
                else if (m_Parameter.m_stUnitY == "mm")
                {
                    return 1000.0;
                } // else
                else if (m_Parameter.m_stUnitY == "cm")
                {
                    return 10000.0;
                } // else
                else if (m_Parameter.m_stUnitY == "m")
                {
                    return 1000000.0;
                } // else
            } // if

            if (m_Parameter.m_stUnitX == "mm")
            {
                if (m_Parameter.m_stUnitY == "nm")
                {
                    return 0.000001;
                } // if
                else if (m_Parameter.m_stUnitY == "µm")
                {
                    return 0.001;
                } // else
                else if (m_Parameter.m_stUnitY == "mm")
                {
                    return 1.0;
                } // else
                else if (m_Parameter.m_stUnitY == "cm")
                {
                    return 10.0;
                } // else
                else if (m_Parameter.m_stUnitY == "m")
                {
                    return 1000.0;
                } // else
            } // if

            if (m_Parameter.m_stUnitX == "cm")
            {
                if (m_Parameter.m_stUnitY == "nm")
                {
                    return 0.0000001;
                } // if
                else if (m_Parameter.m_stUnitY == "µm")
                {
                    return 0.0001;
                } // else
                else if (m_Parameter.m_stUnitY == "mm")
                {
                    return 0.1;
                } // else
                else if (m_Parameter.m_stUnitY == "cm")
                {
                    return 1.0;
                } // else
                else if (m_Parameter.m_stUnitY == "m")
                {
                    return 100.0;
                } // else
            } // if

            if (m_Parameter.m_stUnitX == "m")
            {
                if (m_Parameter.m_stUnitY == "nm")
                {
                    return 0.000000001;
                } // if
                else if (m_Parameter.m_stUnitY == "µm")
                {
                    return 0.000001;
                } // else
                else if (m_Parameter.m_stUnitY == "mm")
                {
                    return 0.001;
                } // else
                else if (m_Parameter.m_stUnitY == "cm")
                {
                    return 0.01;
                } // else
                else if (m_Parameter.m_stUnitY == "m")
                {
                    return 1.0;
                } // else
            } // if

            return null;
        } // UnitFactor

        /// <summary>
        /// MouseDownFunc()
        /// 
        /// called by mouse down function
        /// base class: just virtual function

        /// Param:
        /// int nPosX: horizontal position
        ///         Y: vertical position
        /// MouseButtons MB: mouse button

        /// Return value:
        /// none
        /// </summary>
        protected virtual void MouseDownFunc(int nPosX, int nPosY, MouseButtons MB)
        {

        } // MouseDownFunc

        /// <summary>
        /// MouseMoveFunc()
        /// 
        /// called by mouse move funktion
        /// base class: just virtual function

        /// Param:
        /// int nPosX: horizontal position
        ///         Y: vertical position
        /// MouseButtons MB: mouse button

        /// Return value:
        /// none       
        ///
        /// </summary>
        protected virtual void MouseMoveFunc(int nPosX, int nPosY, MouseButtons MB)
        {

        } // MouseMoveFunc

        /// <summary>
        /// MouseMoveFunc()
        /// 
        /// called by mouse move function
        /// base class: just virtual function

        /// Param:
        /// int nPosX: horizontal position
        ///         Y: vertical position
        /// Return value:
        /// none       
        ///
        /// </summary>
        protected virtual void MouseMoveFunc(int nPosX, int nPosY)
        {

        } // MouseMoveFunc

        /// <summary>
        /// MouseUpFunc()
        /// 
        /// called by mouse up function
        /// base class: just virtual function

        /// Param:
        /// int nPosX: horizontal position
        ///         Y: vertical position
        /// MouseButtons MB: mouse button

        /// Return value:
        /// none       
        ///
        /// </summary>
        protected virtual void MouseUpFunc(int nPosX, int nPosY, MouseButtons MB)
        {
            
        } // MouseUpFunc


        /// <summary>
        /// Init()
        /// 
        /// sets initial values for member variables.
        /// is called by each constructor

        /// Param:
        /// class Control ParentCtrl: parent control

        /// Return value:
        /// none       
        ///
        /// </summary>
        private void Init(Control ParentCtrl)
        {
            // save parameter
            m_ParentCtrl = ParentCtrl;

            // default parmeter      
            m_Parameter.Init();

            // create device context
            m_DC = (ParentCtrl != null) ? new CGDIDC(CThreadSafeControl.GetHandle(ParentCtrl)) : null;

            // create pens
            m_PenFrame = new CGDIPen();
            if (m_PenFrame != null) m_PenFrame.nWidth = 2;

            m_PenScale = new CGDIPen();

            // create brushs
            m_BrushBack = new CGDIBrush();

            // create fonts
            m_FontScale = new CGDIFont();
            m_FontScaleCaptX = new CGDIFont();
            m_FontScaleCaptY = new CGDIFont();

            // relative chart rectangle
            m_ChartRectRel.X = 0.1f;
            m_ChartRectRel.Y = 0.1f;
            m_ChartRectRel.Width = 0.8f;
            m_ChartRectRel.Height = 0.8f;

            // zoom rectangle
            m_ChartRectZoom.X = 0.0f;
            m_ChartRectZoom.Y = 0.0f;
            m_ChartRectZoom.Width = 1.0f;
            m_ChartRectZoom.Height = 1.0f;

            m_ChartRectZoom.X = 0.0f;
            m_ChartRectZoom.Y = 0.0f;
            m_ChartRectZoom.Width = 1.0f;
            m_ChartRectZoom.Height = 1.0f;

            // scale height in unit of physical data values
            m_dMinScaleXZ = m_Parameter.m_dMinScaleX;
            m_dMaxScaleXZ = m_Parameter.m_dMaxScaleX;

            m_dMinScaleYZ = m_Parameter.m_dMinScaleY;
            m_dMaxScaleYZ = m_Parameter.m_dMaxScaleY;

            // create timer
            m_InitTimer = new Timer();
            // The timer redraws every 100 ms. The tick counter is shared with the SizeChanged
            // handler, so resizes also count toward the three draws after which the timer stops.
            m_nTimerTick = 0;

            if (m_InitTimer != null)
            {
                m_InitTimer.Enabled = true;
                m_InitTimer.Interval = 100;
                m_InitTimer.Tick += new EventHandler(MsgHandlerDraw);
            } // if

            // add event handler
            if (m_ParentCtrl != null)
            {
                m_ParentCtrl.SizeChanged += new EventHandler(MsgHandlerDraw); 
                m_ParentCtrl.MouseDown += new MouseEventHandler(MsgHandlerMouseDown);
                m_ParentCtrl.MouseMove += new MouseEventHandler(MsgHandlerMouseMove);
                m_ParentCtrl.MouseUp += new MouseEventHandler(MsgHandlerMouseUp);
            } // if

            // default values
            m_bCanDraw = true;

            // Zoom is the default mouse action.
            m_MouseAction = DataViewMouseAction.Zoom;

            m_bNoHeightChange = false;
        } // Init

        /// <summary>
        /// MsgHandlerDraw()
        /// 
        /// called by timer tick function and sized ontrol event

        /// Param:
        /// object sender: not used
        /// EventArgs e: not used

        /// Return value:
        /// none
        /// </summary>
        private void MsgHandlerDraw(object sender, EventArgs e)
        {
            // draw view
            Draw();

            // since we have no OnFormCreated event we count 3 timer ticks after Init()...
            m_nTimerTick++;

            if (m_nTimerTick >= m_cnMaxTimerTicks)
            {
                if (m_InitTimer != null) m_InitTimer.Enabled = false;

                // After this, later calls only count up and draw, and the timer is not touched
                // again.
                m_InitTimer = null;
            } // if
        } // MsgHandlerDraw

        /// <summary>
        /// MsgHandlerMouseDown()
        /// 
        /// handles order and logic of mouse down procedures

        /// Param:
        /// object sender: not used
        /// MouseEventArgs e: mouse event data

        /// Return value:
        /// none       
        ///
        /// </summary>
        private void MsgHandlerMouseDown(object sender, MouseEventArgs e)
        {
            // Cleared on every press, so a release without a valid left press inside the frame
            // never zooms.
            m_bCanZoom = false;

            // in view area?
            if (m_ParentCtrl != null  && e.X >= m_FrameRect.Left && e.X < m_FrameRect.Right && e.Y >= m_FrameRect.Top && e.Y < m_FrameRect.Bottom)
            {
                // view zoom mode?
                if (m_MouseAction == DataViewMouseAction.Zoom)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // calculate rel. position
                        m_fCurrZoomX0 = m_ChartRectZoom.X + (float)(e.X - m_FrameRect.Left) / (float)m_FrameRect.Width * m_ChartRectZoom.Width;
                        m_fCurrZoomY0 = m_ChartRectZoom.Y + (float)(e.Y - m_FrameRect.Top) / (float)m_FrameRect.Height * m_ChartRectZoom.Height;

                        // view specific mouse down function
                        MouseDownFunc(e.X, e.Y, e.Button);

                        // Draw and Refresh return at once while this is false, so no redraw
                        // happens during the drag. Any mouse up sets it back to true, whatever the
                        // button or mode.
                        m_bCanDraw = false;

                        m_bCanZoom = true;
                    } // if
                    else if (e.Button == MouseButtons.Right)
                    {
                        // reset zoom
                        ResetZoom();
                    } // if
                } // if
                else  // mouse actions for defining ranges (rectangle, ellipse, polygon), 
                { // direct mouse actions(position value)
                    if ((m_MouseAction == DataViewMouseAction.RangeRectangle ||
                        m_MouseAction == DataViewMouseAction.RangeEllipse ||
                        m_MouseAction == DataViewMouseAction.RangePolygon) && e.Button == MouseButtons.Left)
                    {
                        // calculate rel. position
                        m_fCurrRangeX0 = m_ChartRectZoom.X + (float)(e.X - m_FrameRect.Left) / (float)m_FrameRect.Width * m_ChartRectZoom.Width;
                        m_fCurrRangeY0 = m_ChartRectZoom.Y + (float)(e.Y - m_FrameRect.Top) / (float)m_FrameRect.Height * m_ChartRectZoom.Height;

                        // view specific mouse down function
                        MouseDownFunc(e.X, e.Y, e.Button);

                        m_bCanZoom = m_bAddZoomEnabled;
                    } // if

                    if (m_MouseAction == DataViewMouseAction.GetPositionValues && e.Button == MouseButtons.Left)
                    {
                        // client function
                        MousePosition(true, true, e.X, e.Y);
                    } // if
                } // else
            } // if

            // special case: additional event for polygon selection (right mouse button clicked to 
            // finsih polygon building
            if ((m_MouseAction == DataViewMouseAction.RangePolygon && e.Button == MouseButtons.Right))
                MouseDownFunc(e.X, e.Y, e.Button);

            // call client function
            if (CommonMouseEvent != null)
            {
                DataViewMouseParameter Parameter = new DataViewMouseParameter();

                // In polygon mode a right press is reported as RangeFinished instead of Down.
                if ((m_MouseAction == DataViewMouseAction.RangePolygon && e.Button == MouseButtons.Right))
                    Parameter.Set(DataViewMouseEvent.RangeFinished);
                else Parameter.Set(DataViewMouseEvent.Down);

                CommonMouseEvent(Parameter);
            } // if
        } // MsgHandlerMouseDown

        /// <summary>
        /// MsgHandlerMouseMove()
        /// 
        /// handles order and logic of mouse move procedures

        /// Param:
        /// object sender: not used
        /// MouseEventArgs e: mouse event data

        /// Return value:
        /// none       
        ///
        /// </summary>
        private void MsgHandlerMouseMove(object sender, MouseEventArgs e)
        {
            // in view area?
            if (m_ParentCtrl != null && e.X >= m_FrameRect.Left && e.X < m_FrameRect.Right && e.Y >= m_FrameRect.Top && e.Y < m_FrameRect.Bottom)
            {
                // The overload with the button runs only while the left button is held. The
                // overload without it runs on every move inside the frame.
                if (e.Button == MouseButtons.Left)
                {
                    // view specific mouse move function
                    MouseMoveFunc(e.X, e.Y, e.Button);
                } // if

                // client function
                MousePosition(true, false, e.X, e.Y);

                // view specific mouse move function
                MouseMoveFunc(e.X, e.Y);
            } // if
            else // outside of view area
            {
                // client function
                MousePosition(false, false);
            } // else

            // call client function
            if (CommonMouseEvent != null)
            {
                // call client function
                DataViewMouseParameter Parameter = new DataViewMouseParameter();
                Parameter.Set(DataViewMouseEvent.Move);

                CommonMouseEvent(Parameter);
            } // if
        } // MsgHandlerMouseMove

       /// <summary>
        /// MsgHandlerMouseUp()
        /// 
        /// handles order and logic of mouse up procedures

        /// Param:
        /// object sender: not used
        /// MouseEventArgs e: mouse event data

        /// Return value:
        /// none       
        ///
        /// </summary>
        private void MsgHandlerMouseUp(object sender, MouseEventArgs e)
        {
            m_bCanDraw = true;

            // view zoom mode?
            if (e.Button == MouseButtons.Left && m_MouseAction == DataViewMouseAction.Zoom)
            {
                // calculate rel. position
                float fZoomX = m_ChartRectZoom.X + (float)(e.X - m_FrameRect.Left) / (float)m_FrameRect.Width * m_ChartRectZoom.Width;
                float fZoomY = m_ChartRectZoom.Y + (float)(e.Y - m_FrameRect.Top) / (float)m_FrameRect.Height * m_ChartRectZoom.Height;

                // calculate zoom deltas
                float fDeltaX = fZoomX - m_fCurrZoomX0;
                float fDeltaY = fZoomY - m_fCurrZoomY0;

                // too small zoom factor is ignored
                if ((double)fDeltaX > 0.01 && (double)fDeltaY > 0.01 && m_bCanZoom)
                {
                    // calculate new zoom rectangle in virtual view coordinates
                    m_ChartRectZoom.X = m_fCurrZoomX0;
                    m_ChartRectZoom.Y = m_fCurrZoomY0;
                    m_ChartRectZoom.Width = fDeltaX;
                    m_ChartRectZoom.Height = fDeltaY;
                } // if

                // view specific mouse up function
                MouseUpFunc(e.X, e.Y, e.Button);

                // finally zoom the view
                if (m_bCanZoom) Zoom(m_ChartRectZoom);
            } // if

            // Range modes redraw the whole view on release, after the view-specific handler.
            if (e.Button == MouseButtons.Left && (m_MouseAction == DataViewMouseAction.RangeRectangle ||
                 m_MouseAction == DataViewMouseAction.RangeEllipse ||
                 m_MouseAction == DataViewMouseAction.RangePolygon))
            {
                // view specific mouse up function
                MouseUpFunc(e.X, e.Y, e.Button);

                // finally redraw 
                Draw();
            } // if

            // call client function
            if (CommonMouseEvent != null)
            {
                DataViewMouseParameter Parameter = new DataViewMouseParameter();
                Parameter.Set(DataViewMouseEvent.Up);

                CommonMouseEvent(Parameter);
            }// if

        } // MsgHandlerMouseUp
    };  // CDataView 
} // EVDARIA.DataView
