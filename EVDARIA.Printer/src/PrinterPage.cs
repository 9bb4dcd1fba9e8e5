/*
 * Lays out one printed page as a frame plus a list of content draw objects. The frame draws a
 * border, a header band with a centred header text, an optional page-number cell on the left and
 * an optional logo cell on the right. CPrintPage owns one frame and a content list that starts
 * with one empty CPrinterDrawObject. Its static Graph and DrawingRect setters also write those
 * values into CPrinterDrawObject, and the frame draws nothing until it has graphics and a drawing
 * rectangle of positive size. On each Draw, the frame clears its old elements, turns the relative
 * settings into absolute coordinates, and adds line, string and image elements through AddElement
 * before calling the base Draw. ClientRect gives the area below the header so content can be
 * placed inside the frame.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO;

namespace EVDARIA.Printer
{
    #region 印刷ページ

    #region ページ枠

    #region ページ枠設定

    /// <summary>
    /// Frame layout settings. The values marked as independent are fractions: of the drawing
    /// rectangle for m_FrameRectRel, and of the frame width for the header positions. m_fHeaderPosY
    /// is an absolute height measured down from the top of the frame.
    /// </summary>
    public class CPrinterPageFrameSettings
    {
        /// <summary>
        /// 枠の矩形(独立変数)
        /// </summary>
        public RectangleF   m_FrameRectRel;

        /// <summary>
        /// ヘッダー、ページ番号左端の位置(独立変数)
        /// </summary>
        public float        m_fHeaderTextPosXLRel;

        /// <summary>
        /// ヘッダー、ロゴ左端の位置(独立変数)
        /// </summary>
        public float        m_fHeaderLogoPosXLRel;

        /// <summary>
        /// ヘッダー下端の位置(従属変数)
        /// </summary>
        public float        m_fHeaderPosY;

        /// <summary>
        /// ページ番号を描画するかどうか
        /// </summary>
        public bool         m_bDrawPageNo;

        /// <summary>
        /// ロゴを描画するかどうか
        /// </summary>
        public bool         m_bDrawLogo;

        /// <summary>
        /// ロゴファイル名
        /// </summary>
        public string       m_stLogoFileName;

        /// <summary>
        /// テキストに使うフォント
        /// </summary>
        public Font         m_TextFont;

        /// <summary>
        /// テキストの色
        /// </summary>
        public Color        m_TextColor;

        /// <summary>
        /// With the defaults, the frame spans 10 to 95 percent of the width and 5 to 95 percent of
        /// the height. Example: an 800 by 1000 drawing rectangle at the origin gives a frame from
        /// x=80 to 760 and y=50 to 950.
        /// </summary>
        public CPrinterPageFrameSettings( bool bDrawPageNo = true, bool bDrawLogo = true, string stLogoFileName = "" )
        {
            m_bDrawPageNo   = bDrawPageNo;
            m_bDrawLogo     = bDrawLogo;
            // Only the empty string selects the default logo file name.
            m_stLogoFileName = stLogoFileName != "" ? stLogoFileName : "EVDARIALogo.bmp";
            m_FrameRectRel              = new RectangleF( 0.1f, 0.05f, 0.85f, 0.9f );
            m_fHeaderTextPosXLRel       = 0.1f;
            m_fHeaderLogoPosXLRel       = 0.8f;
            m_fHeaderPosY               = 20f;
            m_TextFont                  = new Font( "Arial", 12, FontStyle.Bold );
            m_TextColor                 = Color.Black;
        }

        public CPrinterPageFrameSettings Clone()
        {
            // The default constructor supplies a fresh object, and every field is then overwritten
            // below.
            CPrinterPageFrameSettings Settings = new CPrinterPageFrameSettings();
            if ( Settings != null )
            {
                Settings.m_bDrawPageNo              = m_bDrawPageNo;
                Settings.m_bDrawLogo                = m_bDrawLogo;
                Settings.m_stLogoFileName           = m_stLogoFileName;
                Settings.m_FrameRectRel             = m_FrameRectRel;
                Settings.m_fHeaderTextPosXLRel      = m_fHeaderTextPosXLRel;
                Settings.m_fHeaderLogoPosXLRel      = m_fHeaderLogoPosXLRel;
                Settings.m_fHeaderPosY              = m_fHeaderPosY;
                // The font is cloned so each settings copy owns its own Font. RectangleF and Color
                // are value types and are copied by assignment.
                Settings.m_TextFont                 = (Font)m_TextFont.Clone();
                Settings.m_TextColor                = m_TextColor;
            }
            return Settings;
        }
    }
    #endregion

    /// <summary>
    /// 印刷ページの枠クラス
    /// </summary>
    public class CPrinterPageFrame : CPrinterDrawObject
    {
        #region データメンバ
        /// <summary>
        /// コメント
        /// </summary>
        string m_stHdLine;

        /// <summary>
        /// ページ番号
        /// </summary>
        int m_nPageNo;

        /// <summary>
        /// 設定
        /// </summary>
        CPrinterPageFrameSettings m_Settings;
        #endregion


        #region コンストラクタ・デストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nPageNo">ページ番号</param>
        public CPrinterPageFrame( int nPageNo = -1, bool bDrawPageNo = true, bool bDrawLogo = true, string stLogoFileName = "" )
        {
            // With an empty header string, DrawHeadLine produces no lines, so no header text
            // element is added until stHeadLine is set.
            m_stHdLine = "";
            m_nPageNo = nPageNo;
            m_Settings = new CPrinterPageFrameSettings( bDrawPageNo, bDrawLogo, stLogoFileName );
        }
        #endregion


        #region 操作

        /// <summary>
        /// 描画
        /// </summary>
        public override void Draw()
        {
            // Drawing goes ahead only when the graphics, both element lists, the settings and the
            // font are present and the drawing rectangle has positive width and height. Otherwise
            // the call does nothing.
            if ( ( m_Graph != null )
                && ( m_ElementList != null )
                && ( m_DrawObjectList != null )
                && ( m_Settings != null )
                && ( m_Settings.m_TextFont != null )
                && (m_DrawingRect.Width > 0 ) && ( m_DrawingRect.Height > 0 )
                )
            {
                #region 下準備
                // まず前回描画した物はクリアしておく。
                m_ElementList.Clear();
                // Both lists are emptied so that calling Draw again rebuilds the elements instead
                // of adding them a second time.
                m_DrawObjectList.Clear();

                // 枠の矩形を算出する
                // 左端
                float fTmpLeft = m_DrawingRect.Left + m_DrawingRect.Width * m_Settings.m_FrameRectRel.Left;
                // 上端
                float fTmpTop = m_DrawingRect.Top + m_DrawingRect.Height * m_Settings.m_FrameRectRel.Top;
                // 右端
                float fTmpRight = m_DrawingRect.Left + m_DrawingRect.Width * ( m_Settings.m_FrameRectRel.Left + m_Settings.m_FrameRectRel.Width );
                // 下端
                float fTmpBottom = m_DrawingRect.Top + m_DrawingRect.Height * ( m_Settings.m_FrameRectRel.Top + m_Settings.m_FrameRectRel.Height );

                // 描画色は黒、線幅は2
                Color FrameColor = Color.Black;
                int nLineWidth = 2;
                #endregion


                #region 枠の線を描く
                // Using the 800 by 1000 example, the four border lines run along x=80 and x=760
                // and along y=50 and y=950.
                CPrinterGraphicElementLineParameter Param;
                // 上の線
                Param = new CPrinterGraphicElementLineParameter( fTmpLeft, fTmpTop, fTmpRight, fTmpTop, FrameColor, nLineWidth );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.Line, Param );
                }

                // 右の線
                Param = new CPrinterGraphicElementLineParameter( fTmpRight, fTmpTop, fTmpRight, fTmpBottom, FrameColor, nLineWidth );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.Line, Param );
                }

                // 下の線
                Param = new CPrinterGraphicElementLineParameter( fTmpLeft, fTmpBottom, fTmpRight, fTmpBottom, FrameColor, nLineWidth );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.Line, Param );
                }

                // 左の線
                Param = new CPrinterGraphicElementLineParameter( fTmpLeft, fTmpTop, fTmpLeft, fTmpBottom, FrameColor, nLineWidth );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.Line, Param );
                }

                // ヘッダーの下の線
                // ヘッダーの下の線の描画位置を決める
                float    fTmpHeaderBottomTop = m_Settings.m_fHeaderPosY;
                // The header line sits m_fHeaderPosY below the frame top, where ClientRect starts.
                Param = new CPrinterGraphicElementLineParameter( fTmpLeft, fTmpTop + fTmpHeaderBottomTop, fTmpRight, fTmpTop + fTmpHeaderBottomTop, FrameColor, nLineWidth );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.Line, Param );
                }

                // ページ番号の左の線を描くとき、ページ番号左端の位置を決める。
                float fTmpPageNoLeft = fTmpLeft;
                if ( m_Settings.m_bDrawPageNo )
                {
                    // The page-number divider sits at this fraction of the frame width. With the
                    // defaults: 80 + 680 * 0.1 = 148.
                    fTmpPageNoLeft = fTmpLeft + ( fTmpRight - fTmpLeft ) * m_Settings.m_fHeaderTextPosXLRel;
                    Param = new CPrinterGraphicElementLineParameter( fTmpPageNoLeft, fTmpTop, fTmpPageNoLeft, fTmpTop + fTmpHeaderBottomTop, FrameColor, nLineWidth );
                    if ( Param != null )
                    {
                        AddElement( PrinterGraphicElementID.Line, Param );
                    }
                }

                // ロゴの左線を描くとき、ロゴ左端の位置を決めておく。
                float fTmpLogoLeft = fTmpRight;
                if ( m_Settings.m_bDrawLogo )
                {
                    // The logo divider is placed the same way. With the defaults: 80 + 680 * 0.8 =
                    // 624. Both dividers run from the frame top down to the header line at
                    // y=50+20=70.
                    fTmpLogoLeft = fTmpLeft + ( fTmpRight - fTmpLeft ) * m_Settings.m_fHeaderLogoPosXLRel;
                    Param = new CPrinterGraphicElementLineParameter( fTmpLogoLeft, fTmpTop, fTmpLogoLeft, fTmpTop + fTmpHeaderBottomTop, FrameColor, nLineWidth );
                    if ( Param != null )
                    {
                        AddElement( PrinterGraphicElementID.Line, Param );
                    }
                }

                // ヘッダー、テキスト左端と右端を決めておく
                float fTmpTextAreaLeft = fTmpPageNoLeft;
                // The header text spans the space between the two dividers. When the page number
                // or the logo is turned off, the text extends to the frame edge on that side.
                float fTmpTextAreaRight = fTmpLogoLeft;

                // ヘッダー文字列を、ヘッダー下線の真ん中に描く。
                DrawHeadLine( fTmpTextAreaLeft, fTmpTop, fTmpTextAreaRight, fTmpTop + fTmpHeaderBottomTop );

                // ページ番号を、ページ番号左端の線とヘッダー下端の線に囲まれた領域の真ん中に描く。
                if ( m_Settings.m_bDrawPageNo )
                {
                    // The page number is drawn in the left cell, between the frame's left edge and
                    // the page-number divider.
                    DrawPageNo( fTmpLeft, fTmpTop, fTmpPageNoLeft, fTmpTop + fTmpHeaderBottomTop );
                }

                // ロゴを、ロゴ左端の線とヘッダー下端の線に囲まれた領域の真ん中に描く。
                if ( m_Settings.m_bDrawLogo )
                {
                    // The logo is drawn in the right cell, between the logo divider and the
                    // frame's right edge.
                    DrawLogo( fTmpLogoLeft, fTmpTop, fTmpRight, fTmpTop + fTmpHeaderBottomTop );
                }
                #endregion

                // 残りは枠の子オブジェクトに描かせる
                base.Draw();
            }
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// 設定
        /// </summary>
        public CPrinterPageFrameSettings Settings
        {
            set
            {
                // The value must not be null. A copy is stored, so later changes to the caller's
                // settings do not affect this frame.
                m_Settings = value.Clone();
            }
        }

        /// <summary>
        /// 描画矩形
        /// </summary>
        public RectangleF ClientRect
        {
            get
            {
                // When no settings are present, an empty rectangle at the origin is returned.
                RectangleF DrawingRect = new RectangleF();
                if ( m_Settings != null )
                {
                    float fTmpLeft = m_DrawingRect.Left + m_DrawingRect.Width * m_Settings.m_FrameRectRel.Left;
                    // The content area starts m_fHeaderPosY below the frame top, at the header
                    // line.
                    float fTmpTop = m_DrawingRect.Top + m_DrawingRect.Height * m_Settings.m_FrameRectRel.Top + m_Settings.m_fHeaderPosY;
                    float fTmpWidth = m_DrawingRect.Width * m_Settings.m_FrameRectRel.Width;
                    // The header band is taken off the frame height. Example: with 800 by 1000 and
                    // the defaults this gives (80, 70, 680, 880).
                    float fTmpHeight = m_DrawingRect.Height * m_Settings.m_FrameRectRel.Height - m_Settings.m_fHeaderPosY;
                    DrawingRect = new RectangleF( fTmpLeft, fTmpTop, fTmpWidth, fTmpHeight );
                }
                return DrawingRect;
            }
        }

        /// <summary>
        /// ヘッダー文字列の取得と設定
        /// </summary>
        public string stHeadLine
        {
            get
            {
                return m_stHdLine;
            }
            set
            {
                m_stHdLine = value;
            }
        }
        #endregion


        #region 補助処理
        /// <summary>
        /// ヘッダー文字列を描く
        /// </summary>
        private void DrawHeadLine( float fPosX1, float fPosY1, float fPosX2, float fPosY2 )
        {
            if ( m_Settings == null )
            {
                return;
            }

            #region ヘッダー文字列とフォントを用いて、ヘッダー文字列の列を作成する。
            // Splits the header text into lines; each becomes a separate string element.
            List<string> TmpList = new List<string>();
            if ( TmpList != null )
            {
                //  改行で区切りながら要素を作成していく
                //  1行が空白の場合、要素も空白になる。
                string stTmpLine = "";
                for ( int i = 0; i < m_stHdLine.Length; i++ )
                {
                    // A line ends at "\r" or "\r\n". A lone "\n" does not split the text and stays
                    // in the line. Examples: "A\r\nB" gives A and B; "A\r\r\nB" gives A, an empty
                    // line, and B; "A\r\n" gives only A, because an empty last line is dropped.
                    if ( m_stHdLine[i] == '\r' )
                    {
                        TmpList.Add( stTmpLine );
                        stTmpLine = "";
                        if ( ( i < m_stHdLine.Length-1 ) && ( m_stHdLine[i + 1] == '\n' ) )
                        {
                            i++;
                        }
                    }
                    else{
                        stTmpLine += m_stHdLine[i];
                    }
                }
                // 最終行が空じゃなければ要素に加える。
                if (stTmpLine != "")
                {
                    TmpList.Add( stTmpLine );
                }

            }
            #endregion

            // Font heights are taken in millimetres (pixels at 25.4 dpi) rather than in the page unit,
            // which under Mono is the point (see CPrintDoc.PrintPage).
            // 1行とその次の空行分の高さにフォントの高さを1.5倍したものを使う
            float fTextHeight = ( TmpList.Count +  ( TmpList.Count - 1 ) * 0.5f ) * m_Settings.m_TextFont.GetHeight( 25.4f );
            // ヘッダー領域より文字列の大きさが小さければ、文字列を領域の中央に持ってくる
            float fTmpTop = ( fPosY2 - fPosY1 > fTextHeight ) ? ( fPosY2 - fPosY1 - fTextHeight ) / 2 : 0;
            // The offset is moved from the header band to page coordinates. Example: a 20-high
            // band, a font height of 5 and two lines give a text height of (2 + 0.5) * 5 = 12.5,
            // so the first line starts 3.75 below fPosY1. When the text is taller than the band,
            // it starts at the band top.
            fTmpTop += fPosY1;

            // 1行とその次の空行分の高さにフォントの高さを1.5倍したものを使う
            float fHeight = 1.5f * m_Settings.m_TextFont.GetHeight( 25.4f );
            // Each line goes 1.5 font heights below the previous one. This is the same spacing
            // used for fTextHeight, so the block stays centred.
            foreach ( string stLine in TmpList )
            {
                CPrinterGraphicElementStringParameter Param = new CPrinterGraphicElementStringParameter( stLine, fPosX1, fPosX2, fTmpTop, m_Settings.m_TextFont, m_Settings.m_TextColor );
                if ( Param != null )
                {
                    AddElement( PrinterGraphicElementID.String, Param );
                }
                fTmpTop += fHeight;
            }
        }

        /// <summary>
        /// ページ番号の描画
        /// </summary>
        private void DrawPageNo( float fPosX1, float fPosY1, float fPosX2, float fPosY2 )
        {
            if ( m_Settings == null )
            {
                return;
            }

            // Y位置の調節
            float fTmpTop = ( fPosY2 - fPosY1 > m_Settings.m_TextFont.GetHeight( 25.4f ) ) ? ( fPosY2 - fPosY1 - m_Settings.m_TextFont.GetHeight( 25.4f ) ) / 2 : 0;
            // The page number is centred vertically in the same way, as a single line. Example: a
            // band 20 high with a font height of 5 starts the text 7.5 below fPosY1.
            fTmpTop += fPosY1;

            // The page number is always drawn in black, whatever m_TextColor is set to.
            CPrinterGraphicElementStringParameter Param = new CPrinterGraphicElementStringParameter( m_nPageNo.ToString(), fPosX1, fPosX2, fTmpTop, m_Settings.m_TextFont, Color.Black );
            if ( Param != null )
            {
                AddElement( PrinterGraphicElementID.String, Param );
            }
        }

        /// <summary>
        /// ロゴの描画
        /// </summary>
        private void DrawLogo( float fPosX1, float fPosY1, float fPosX2, float fPosY2 )
        {
            if ( m_Settings == null )
            {
                return;
            }

            string stLogoFileName = m_Settings.m_stLogoFileName;

            // ロゴファイルが存在しなければ、何も描かない。
            if ( !File.Exists( stLogoFileName ) )
            {
                // If the file is missing, the logo cell keeps its divider line but gets no image.
                return;
            }

            // The image parameter copies the bitmap, so it is disposed once the element is added.
            Bitmap Logo = new Bitmap( stLogoFileName );
            if ( Logo == null )
            {
                return;
            }

            // 画像描画領域, width indicates width of the area,
            // height indicates height of the area.
            double dRawWidth = 0, dRawHeight = 0;


            // 描画領域 , パラメータなしで使う関数はそのまま画像ピクセル数、パラメータ単位は当然
            // ミリメートルで統一、使う時に実ピクセル数に換算して使う。
            if ( m_Graph != null )
            {
                using ( Graphics LogoGraph = Graphics.FromImage( Logo ) )
                {
                    // The size is measured with a Graphics created on the bitmap itself, so the
                    // bitmap's own resolution decides the size in millimetres. If m_Graph is null,
                    // both sizes stay 0, and the image's top-left corner lands at the cell centre.
                    dRawWidth = PixelToMillimeter( LogoGraph, Logo.Width, true );
                    dRawHeight = PixelToMillimeter( LogoGraph, Logo.Height, false );
                }
            }

            // 画像の描画左上位置を計算
            float fTmpLeft = ( fPosX1 + ( ( fPosX2 - fPosX1 ) - (float)dRawWidth ) / 2 );
            // The image is centred in the cell. Example: a cell from x=624 to 760 and a 40-wide
            // logo give a left edge of 624 + (136 - 40) / 2 = 672.
            float fTmpTop = ( fPosY1 + ( ( fPosY2 - fPosY1 ) - (float)dRawHeight ) / 2 );

            CPrinterGraphicElementImageParameter Param = new CPrinterGraphicElementImageParameter( fTmpLeft, fTmpTop, Logo );
            if ( Param != null )
            {
                AddElement( PrinterGraphicElementID.Image, Param );
            }
            Logo.Dispose();
        }
        #endregion
    }
    #endregion

    #region ページ
    /// <summary>
    /// A single printed page: its frame plus the content objects that are drawn inside it. The
    /// frame flag, the drawing rectangle and the graphics are static, so every page shares them.
    /// </summary>
    public class CPrintPage
    {
        #region フィールド
        /// <summary>
        /// 印刷ページとして持っている印刷物(枠を除く)のリスト
        /// </summary>
        List<CPrinterDrawObject> m_DrawObjectList;

        /// <summary>
        /// 印刷ページの枠
        /// </summary>
        private CPrinterPageFrame m_Frame;

        /// <summary>
        /// 枠を描くかどうか
        /// </summary>
        private static bool m_bDrawFrame = true;

        /// <summary>
        /// 描画範囲
        /// </summary>
        private static RectangleF m_DrawingRect = new RectangleF( 0, 0, 0, 0 );

        /// <summary>
        /// 描画対象
        /// </summary>
        private static Graphics m_Graph = null;
        #endregion


        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="nPageNo">枠のページ番号</param>
        public CPrintPage( int nPageNo )
        {
            // Every page frame is built with both the page number and the logo turned on and the
            // default logo file name. FrameSettings can replace these later.
            m_Frame = new CPrinterPageFrame( nPageNo, true, true, "" );
            m_DrawObjectList = new List<CPrinterDrawObject>();
            if ( m_DrawObjectList != null )
            {
                // The list starts with one object, so index 0 is always available for content
                // without calling AddDrawObject.
                CPrinterDrawObject TmpObject = new CPrinterDrawObject();
                if ( TmpObject != null )
                {
                    m_DrawObjectList.Add( TmpObject );
                }
            }
        }
        #endregion


        #region 操作
        /// <summary>
        /// 印刷ページが持っている枠を除く印刷物の追加
        /// </summary>
        public int AddDrawObject()
        {
            if ( m_DrawObjectList == null )
            {
                return -1;
            }

            CPrinterDrawObject TmpObject = new CPrinterDrawObject();
            if ( TmpObject != null )
            {
                m_DrawObjectList.Add( TmpObject );
            }

            // Returns the index of the object just added, which callers can use to reach it
            // through DrawObjectList. It returns -1 when there is no list.
            return m_DrawObjectList.Count - 1;
        }

        /// <summary>
        /// 描画する
        /// </summary>
        public virtual void Draw()
        {
            // An exception from the frame or the content objects passes on to the caller.
            try
            {
                #region 枠を描く
                // The frame is drawn first and the content after it, so the content paints over
                // the frame where the two overlap. The frame is skipped when the shared bDrawFrame
                // flag is off.
                if ( m_bDrawFrame && ( m_Frame != null ) )
                {
                    m_Frame.Draw();
                }
                #endregion

                #region 枠を除き、この印刷ページが持っている印刷物を描かせる。
                if ( m_DrawObjectList != null )
                {
                    foreach ( CPrinterDrawObject DrawObject in m_DrawObjectList )
                    {
                        if ( DrawObject != null )
                        {
                            DrawObject.Draw();
                        }
                    }
                }
                #endregion
            }
            catch
            {
                throw;
            }
        }
        #endregion


        #region プロパティ
        /// <summary>
        /// 描画範囲の設定
        /// </summary>
        /// <param name="DrawingRect">描画範囲</param>
        static public RectangleF DrawingRect
        {
            set
            {
                m_DrawingRect = value;
                // Forwarding the rectangle keeps the page and every CPrinterDrawObject working
                // from the same area.
                CPrinterDrawObject.DrawingRect = value;
            }
        }

        /// <summary>
        /// 描画対象の設定
        /// </summary>
        /// <param name="Graph">描画対象</param>
        static public Graphics Graph
        {
            set
            {
                m_Graph = value;
                // The graphics object is shared the same way, so every draw object paints on the
                // target set here.
                CPrinterDrawObject.Graph = value;
            }
        }

        /// <summary>
        /// 枠の設定
        /// </summary>
        public CPrinterPageFrameSettings FrameSettings
        {
            set
            {
                if ( m_Frame != null )
                {
                    // The value must not be null.
                    m_Frame.Settings = value.Clone();
                }
            }
        }

        /// <summary>
        /// 枠を描くかどうか
        /// </summary>
        static public bool bDrawFrame
        {
            get
            {
                return m_bDrawFrame;
            }
            set
            {
                m_bDrawFrame = value;
            }
        }

        /// <summary>
        /// ヘッダー文字列の取得と設定
        /// </summary>
        public string stFrameHeadLine
        {
            get
            {
                if ( m_Frame == null )
                {
                    return "";
                }
                // The header text lives only in the frame; the page keeps no copy of its own.
                return m_Frame.stHeadLine;
            }
            set
            {
                if ( m_Frame != null )
                {
                    m_Frame.stHeadLine = value;
                }
            }
        }

        /// <summary>
        /// 枠を除いた描画可能領域を取得する
        /// </summary>
        public RectangleF ClientRect
        {
            get
            {
                if ( m_bDrawFrame && ( m_Frame != null ) )
                {
                    // With the frame turned off, content gets the whole shared drawing rectangle.
                    // With the frame on, it gets only the area inside the frame and below the
                    // header.
                    return m_Frame.ClientRect;
                }
                return m_DrawingRect;
            }
        }

        public List < CPrinterDrawObject > DrawObjectList
        {
            get
            {
                // Returns the live list, not a copy, so objects added or changed through it are
                // drawn by Draw.
                return m_DrawObjectList;
            }
        }
        #endregion
    }
    #endregion
    #endregion
}
