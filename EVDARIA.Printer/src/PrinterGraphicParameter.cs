/*
 * Provides two filled-shape drawing elements for printing, an ellipse and a polygon. Each shape is
 * split into a parameter class, holding its coordinates and a brush, and an element class, which
 * keeps its own copy of that parameter and paints it in Draw. An element is built from an Object.
 * If that object is not the matching parameter type, the element keeps a null parameter and its
 * Draw paints nothing. Because the parameter is cloned, the caller can go on changing its own
 * instance after building the element. Draw discards any exception raised while painting.
 */
using System;
using System.Drawing;

namespace EVDARIA.Printer
{
    #region FillEllipse
    /// <summary>
    /// Describes an ellipse by two opposite corners of its bounding box, given in any order. The
    /// brush is black unless a colour is passed in.
    /// </summary>
    public class CPrinterGraphicElementFillEllipseParameter
    {
        #region メンバ変数

        /// <summary>
        /// 左上原点
        /// </summary>
        public float m_fPosY1;
        /// <summary>
        /// X of the first corner; it pairs with m_fPosY1 above. Neither corner has to be the
        /// top-left one, because Draw orders them itself.
        /// </summary>
        public float m_fPosX1;

        /// <summary>
        /// 右下原点
        /// </summary>
        public float m_fPosY2;
        /// <summary>
        /// X of the second corner; it pairs with m_fPosY2 above.
        /// </summary>
        public float m_fPosX2;

        /// <summary>
        /// 塗りつぶし色
        /// </summary>
        public Brush m_Brush;
        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// 初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillEllipseParameter()
        {
            m_fPosX1 = m_fPosX2 = m_fPosY1 = m_fPosY2 = 0;
            // The default brush is the shared Brushes.Black instance, not a brush owned by this
            // parameter.
            m_Brush = Brushes.Black;
        }

        /// <summary>
        /// 必要なパラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillEllipseParameter( float fPosX1, float fPosY1, float fPosX2, float fPosY2 )
        {
            m_fPosX1 = fPosX1;
            m_fPosX2 = fPosX2;
            m_fPosY1 = fPosY1;
            m_fPosY2 = fPosY2;
            m_Brush = Brushes.Black;
        }

        /// <summary>
        /// 必要なパラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillEllipseParameter( float fPosX1, float fPosY1, float fPosX2, float fPosY2, Color FillColor )
        {
            m_fPosX1 = fPosX1;
            m_fPosX2 = fPosX2;
            m_fPosY1 = fPosY1;
            m_fPosY2 = fPosY2;
            // Each parameter built with a colour gets its own SolidBrush.
            m_Brush = new SolidBrush( FillColor );
            if ( m_Brush == null )
            {
                m_Brush = Brushes.Black;
            }
        }
        #endregion

        #region 操作

        /// <summary>
        /// 同一内容のインスタンスを複製し、返す。
        /// </summary>
        public CPrinterGraphicElementFillEllipseParameter Clone()
        {
            CPrinterGraphicElementFillEllipseParameter Param = new CPrinterGraphicElementFillEllipseParameter();
            if ( Param != null )
            {
                Param.m_fPosX1 = m_fPosX1;
                Param.m_fPosX2 = m_fPosX2;
                Param.m_fPosY1 = m_fPosY1;
                Param.m_fPosY2 = m_fPosY2;
                // The coordinates are value types and are copied directly. The brush is cloned, so
                // the copy and the source never share one brush object.
                Param.m_Brush = (Brush)m_Brush.Clone();
            }
            return Param;
        }
        #endregion
    }

    /// <summary>
    /// Fill-ellipse drawing element. It is tagged FillEllipse so the rest of the printer code can
    /// identify it, and it paints from its private cloned parameter.
    /// </summary>
    public class CPrinterGraphicElementFillEllipse : CPrinterGraphicElement
    {
        #region メンバ変数
        /// <summary>
        /// 描画要素のパラメータ
        /// </summary>
        private CPrinterGraphicElementFillEllipseParameter m_Parameter;
        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// 初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillEllipse()
        {
            m_ID = PrinterGraphicElementID.FillEllipse;
            m_Parameter = null;
        }

        /// <summary>
        /// パラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        /// <param name="Parameter">パラメータ</param>
        public CPrinterGraphicElementFillEllipse( Object Parameter )
        {
            m_ID = PrinterGraphicElementID.FillEllipse;
            m_Parameter = null;
            if ( Parameter is CPrinterGraphicElementFillEllipseParameter )
            {
                // The "is" test sends a null or wrongly typed argument to the path that leaves
                // m_Parameter null, so Draw then paints nothing.
                m_Parameter = (Parameter as CPrinterGraphicElementFillEllipseParameter).Clone();
            }
        }
        #endregion

        #region 操作

        /// <summary>
        /// 描画要素を描画する。
        /// </summary>
        /// <param name="Graph">描画対象</param>
        public override void Draw( Graphics Graph )
        {
            try
            {
                // Nothing is painted unless the graphics object, the parameter and the brush are
                // all present. Example: corners (50,40) and (10,20) give a bounding box at x=10,
                // y=20 with width 40 and height 20.
                if ( ( Graph != null )
                    && ( m_Parameter != null )
                    && ( m_Parameter.m_Brush != null )
                    )
                {
                    // The ellipse is placed at the smaller X and Y with width and height taken as
                    // absolute differences, so it lies between the two points in any order.
                    Graph.FillEllipse( m_Parameter.m_Brush, Math.Min(m_Parameter.m_fPosX1, m_Parameter.m_fPosX2), Math.Min(m_Parameter.m_fPosY1, m_Parameter.m_fPosY2),
                        Math.Abs(m_Parameter.m_fPosX1 - m_Parameter.m_fPosX2), Math.Abs(m_Parameter.m_fPosY1 - m_Parameter.m_fPosY2) );
                }
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion

    #region FillPolygon
    /// <summary>
    /// Describes a filled polygon as an array of vertices plus a brush. The brush is black unless a
    /// colour is passed in.
    /// </summary>
    public class CPrinterGraphicElementFillPolygonParameter
    {
        #region メンバ変数

        /// <summary>
        /// Polygon vertices in drawing order. The constructors and Clone store a copy of the array
        /// they are given.
        /// </summary>
        public PointF[] m_fPos;

        /// <summary>
        /// 塗りつぶし色
        /// </summary>
        public Brush m_Brush;
        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// 初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillPolygonParameter()
        {
            m_fPos = null;
            m_Brush = Brushes.Black;
        }

        /// <summary>
        /// 必要なパラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillPolygonParameter( PointF[] fPos)
        {
            // PointF is a struct, so copying the array copies every vertex, and later edits to the
            // caller's array do not reach this parameter.
            m_fPos = (PointF[])fPos.Clone();
            m_Brush = Brushes.Black;
        }

        /// <summary>
        /// 必要なパラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillPolygonParameter( PointF[] fPos, Color FillColor )
        {
            m_fPos = (PointF[])fPos.Clone();
            m_Brush = new SolidBrush( FillColor );
            if ( m_Brush == null )
            {
                m_Brush = Brushes.Black;
            }
        }
        #endregion

        #region 操作

        /// <summary>
        /// 同一内容のインスタンスを複製し、返す。
        /// </summary>
        public CPrinterGraphicElementFillPolygonParameter Clone()
        {
            // The parameterless constructor is used here only as an empty shell; the fields are
            // overwritten just below.
            CPrinterGraphicElementFillPolygonParameter Param = new CPrinterGraphicElementFillPolygonParameter();
            if ( Param != null )
            {
                Param.m_fPos = (PointF[])m_fPos.Clone();
                // The brush is cloned so the copy owns its own brush object.
                Param.m_Brush = (Brush)m_Brush.Clone();
            }
            return Param;
        }
        #endregion
    }

    /// <summary>
    /// Fill-polygon drawing element, tagged FillPolygon and painted from its private cloned
    /// parameter.
    /// </summary>
    public class CPrinterGraphicElementFillPolygon : CPrinterGraphicElement
    {
        #region メンバ変数
        /// <summary>
        /// 描画要素のパラメータ
        /// </summary>
        private CPrinterGraphicElementFillPolygonParameter m_Parameter;
        #endregion

        #region コンストラクタ・デストラクタ

        /// <summary>
        /// 初期化を行うコンストラクタ
        /// </summary>
        public CPrinterGraphicElementFillPolygon()
        {
            m_ID = PrinterGraphicElementID.FillPolygon;
            m_Parameter = null;
        }

        /// <summary>
        /// パラメータを設定して初期化を行うコンストラクタ
        /// </summary>
        /// <param name="Parameter">パラメータ</param>
        public CPrinterGraphicElementFillPolygon( Object Parameter )
        {
            m_ID = PrinterGraphicElementID.FillPolygon;
            m_Parameter = null;
            if ( Parameter is CPrinterGraphicElementFillPolygonParameter )
            {
                // A null or non-matching argument leaves m_Parameter null, and Draw then does
                // nothing.
                m_Parameter = (Parameter as CPrinterGraphicElementFillPolygonParameter).Clone();
            }
        }
        #endregion

        #region 操作

        /// <summary>
        /// 描画要素を描画する。
        /// </summary>
        /// <param name="Graph">描画対象</param>
        public override void Draw( Graphics Graph )
        {
            try
            {
                if ( ( Graph != null )
                    && ( m_Parameter != null )
                    && ( m_Parameter.m_Brush != null )
                    )
                {
                    // GDI+ closes the outline from the last vertex back to the first, so the array
                    // does not need to repeat the starting point.
                    Graph.FillPolygon( m_Parameter.m_Brush, m_Parameter.m_fPos);
                }
            }
            catch
            {
            }
        }
        #endregion
    }
    #endregion
}
