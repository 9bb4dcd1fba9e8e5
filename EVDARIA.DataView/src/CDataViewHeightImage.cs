/*
 * Displays a two-dimensional grid of values as a palette-colored bitmap stretched into the chart
 * frame. The grid can hold signed 16-bit heights, 8-bit palette indices or interleaved RGB pixels.
 * SetData and RefreshData copy the caller's samples into m_nData or m_byData, store the size and
 * format, and then repaint: SetData through Draw after resizing the ranges, RefreshData through
 * Refresh. Draw loads the special data colors and special colors into the front of the palette and
 * then calls the base drawing. OnDraw picks the renderer for the current format, and those
 * renderers burn range patterns and lines into a window-sized buffer before StretchDIBits. The
 * mouse handlers share m_Mouse0, m_Mouse1 and the crosshair state to draw XOR rubber bands and a
 * moving crosshair. On mouse up they turn the drag into a range in zoom coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EVDARIA.GDI;

namespace EVDARIA.DataView
{
/// <summary>
/// The palette is laid out as special data colors first, then special colors, then the colors used
/// for ordinary values. Every renderer and color setter below relies on this order.
/// </summary>
public class CDataViewHeightImage : CDataView
{
    /// <summary>
    /// Receives the z range that is used to color short data in the current draw. OnDrawShort
    /// raises it after the optional min/max update and before it checks for a bitmap header or
    /// device context.
    /// </summary>
    public delegate void DataViewHeightImageDrawDlg(short nMinZValue, short nMaxZValue);
    /// <summary>
    /// Raised only on the Short format path, and only when the visible window holds at least two
    /// pixels.
    /// </summary>
    public event DataViewHeightImageDrawDlg DataViewHeightImageDraw;
    
    // **********************************************************************************
    // Methods and Overrides
    
    public CDataViewHeightImage(Control ParentCtrl)
        : base(ParentCtrl)
    {
        // Both sample arrays start empty, so each renderer's null check draws nothing until
        // SetData or RefreshData supplies data.
        m_nData = null;
        m_byData = null;
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        m_nWidth = m_nHeight = 0;
        // A 256-entry rainbow palette is the default. Draw overwrites its first entries with any
        // special colors.
        m_Palette = new CGDIPaletteRainbow256();
        // A zoom rectangle of -1 can never equal a real one, so the first Byte, Short or RGB draw
        // builds a bitmap header.
        m_ZoomRectOld.X = -1.0f;
        m_ZoomRectOld.Y = -1.0f;
        m_ZoomRectOld.Width = -1.0f;
        m_ZoomRectOld.Height = -1.0f;
        m_BitmapInfo = null;
        m_BitmapInfo24 = null;
        // A value of -1 marks a mouse point as unset. MouseMoveFunc with buttons returns early
        // until MouseDownFunc stores a real start point.
        m_Mouse0.X = -1;
        m_Mouse0.Y = -1;
        m_Mouse1.X = -1;
        m_Mouse1.Y = -1;
        m_AssociatedScale = null;
        m_SpecialColors = null;
        m_SpecialDataColors = null;
        m_LineList = new List<DataViewHeightImageLineItem>();
        m_bUpdateAssociatedScale = true;
        
        m_ROIList = new List<CDataViewROI>();
        // An index of -1 means no current ROI, so CurrentROI returns null until AddROI succeeds.
        m_nCurrROIIndex = -1;
        m_bDrawROIs = false;
        m_Ranges = new CDataViewRanges();
        m_bOnlyOneRange = false;
        // The crosshair starts off both as the active state and as the requested state that
        // MouseUpFunc restores.
        m_bMovingCrossLinesEnabled = m_bMovingCrossLinesEnabledSet = false;
        // A position of (-1,-1) means no crosshair is on screen, so Draw and MouseMoveFunc have
        // nothing to erase.
        m_MovingCrossLinesPosition = new Point(-1,-1);

        m_bShowMinMax = false;
        // A z range of 0..0 reaches the color scale in OnDrawShort as a width of one height unit,
        // through its Math.Max guard.
        m_nMinZValue = m_nMaxZValue = 0;
    }

    /// <summary>
    /// Sets the same initial state as the other constructor and passes the relative chart rectangle
    /// to the base class.
    /// </summary>
    public CDataViewHeightImage(Control ParentCtrl, ref RectangleF ChartRectRel)
        : base(ParentCtrl, ref ChartRectRel)
    {
        m_nData = null;
        m_byData = null;
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        m_nWidth = m_nHeight = 0;
        m_Palette = new CGDIPaletteRainbow256();
        m_ZoomRectOld.X = -1.0f;
        m_ZoomRectOld.Y = -1.0f;
        m_ZoomRectOld.Width = -1.0f;
        m_ZoomRectOld.Height = -1.0f;
        m_BitmapInfo = null;
        m_BitmapInfo24 = null;
        m_Mouse0.X = -1;
        m_Mouse0.Y = -1;
        m_Mouse1.X = -1;
        m_Mouse1.Y = -1;
        m_AssociatedScale = null;
        m_SpecialColors = null;
        m_SpecialDataColors = null;
        m_LineList = new List<DataViewHeightImageLineItem>();
        m_bUpdateAssociatedScale = true;
        
        m_ROIList = new List<CDataViewROI>();
        m_nCurrROIIndex = -1;
        m_bDrawROIs = false;
        m_Ranges = new CDataViewRanges();
        m_bOnlyOneRange = false;
        m_bMovingCrossLinesEnabled = m_bMovingCrossLinesEnabledSet = false;
        m_MovingCrossLinesPosition = new Point(-1,-1);
        
        m_bShowMinMax = false;
        m_nMinZValue = m_nMaxZValue = 0;
    }
    
    /// <summary>
    /// Clones the array, so later changes by the caller do not alter what is shown. The samples are
    /// read row-major with nWidth values per row.
    /// </summary>
    public virtual void SetData(int nWidth, int nHeight, short[] nData)
    // store actual data, and use its min/max for palette setting
    {
        if (nData != null)
            m_nData = (short[])nData.Clone();
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        
        // Ranges get the new image size, because the renderers index their draw pattern by
        // row*width+column.
        if (m_Ranges != null)
            m_Ranges.Init(m_nWidth, m_nHeight);
        
        // Draw repaints with the new samples. RefreshData below stores data the same way but
        // leaves the ranges untouched and repaints through Refresh.
        Draw();
    }
    
    /// <summary>
    /// Reads nWidth*nHeight consecutive shorts from the pointer, so the caller must supply at least
    /// that many. Nothing is copied when the product is 2 or less or the pointer is null, and the
    /// previous samples then stay.
    /// </summary>
    public unsafe virtual void SetData(int nWidth, int nHeight, short* pnData)
    // store actual data, and use its min/max for palette setting
    {
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        
        // For example, 640 x 480 gives 307200 shorts read from pnData.
        int nCount = nWidth*nHeight;
        if (nCount > 2 && pnData != null)
        {
            m_nData = new short[nCount];
            if (m_nData != null)
            {
                for (int nj = 0;  nj < nCount;  nj ++)
                    m_nData[nj] = *pnData ++;
            }
        }
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        
        if (m_Ranges != null)
            m_Ranges.Init(m_nWidth, m_nHeight);
        
        Draw();
    }
    
    /// <summary>
    /// In Byte format OnDrawByte uses each value directly as a palette index, so no min/max scaling
    /// takes place.
    /// </summary>
    public virtual void SetData(int nWidth, int nHeight, byte[] byData)
    // store actual data, use 0 ... 255 for palette setting
    {
        if (byData != null)
            m_byData = (byte[])byData.Clone();
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.Byte;
        
        if (m_Ranges != null)
            m_Ranges.Init(m_nWidth, m_nHeight);
        
        Draw();
    }
    
    /// <summary>
    /// Same pointer copy as the short version: nWidth*nHeight bytes are read, and only when that
    /// count is above 2.
    /// </summary>
    public unsafe virtual void SetData(int nWidth, int nHeight, byte* pbyData)
    // store actual data, use 0 ... 255 for palette setting
    {
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        
        int nCount = nWidth*nHeight;
        if (nCount > 2 && pbyData != null)
        {
            m_byData = new byte[nCount];
            if (m_byData != null)
            {
                for (int nj = 0;  nj < nCount;  nj ++)
                    m_byData[nj] = *pbyData ++;
            }
        }
        m_DataFormat = DataViewHeightImageDataFormat.Byte;
        
        if (m_Ranges != null)
            m_Ranges.Init(m_nWidth, m_nHeight);
        
        Draw();
    }
    
    /// <summary>
    /// Interleaves the three planes into one array with three bytes per pixel. Each plane must hold
    /// at least nWidth*nHeight entries. The Byte and RGB formats share m_byData, and m_DataFormat
    /// decides how it is read.
    /// </summary>
    public virtual void SetData(int nWidth, int nHeight, byte[] byR, byte[] byG, byte[] byB)
    // store actual data, use 0 ... 255 for palette setting
    // stored in BGR format, blue in lowest memory address
    {
        // A missing plane or an image of fewer than 3 pixels returns before any field changes, so
        // the old image, size and format stay and nothing is redrawn.
        if (byR == null || byG == null || byB == null)
            return;
        int nCount = nWidth*nHeight;
        if (nCount < 3)
            return;
        m_byData = new byte[3*nCount];
        if (m_byData == null)
            return;
        int k = 0;
        for (int nj = 0;  nj < nCount;  nj ++)
        {
            // For example, a pixel with R=10, G=20 and B=30 becomes the bytes 30, 20, 10 at k, k+1
            // and k+2.
            m_byData[k++] = byB[nj];
            m_byData[k++] = byG[nj];
            m_byData[k++] = byR[nj];
        }
        // The size is stored only after the copy succeeds, which keeps it consistent with m_byData
        // on the early returns.
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.RGB;
        
        if (m_Ranges != null)
            m_Ranges.Init(m_nWidth, m_nHeight);
        
        Draw();
    }
    
    /// <summary>
    /// Stores the data like SetData but leaves m_Ranges at its previous size. Callers must keep the
    /// dimensions unchanged while ranges exist, because the draw pattern is indexed with the new
    /// width.
    /// </summary>
    public virtual void RefreshData(int nWidth, int nHeight, short[] nData, bool bDrawFrame = false)
    // store actual data, and use its min/max for palette setting
    {
        if (nData != null)
            m_nData = (short[])nData.Clone();
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        // Refresh comes from the base class, and bDrawFrame is passed through to it unchanged.
        Refresh(bDrawFrame);
    }
    
    /// <summary>
    /// Pointer variant of RefreshData. It copies nWidth*nHeight shorts only when that count is
    /// above 2, and it does not touch the ranges.
    /// </summary>
    public unsafe virtual void RefreshData(int nWidth, int nHeight, short* pnData, bool bDrawFrame = false)
    // store actual data, and use its min/max for palette setting
    {
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        
        int nCount = nWidth*nHeight;
        if (nCount > 2 && pnData != null)
        {
            m_nData = new short[nCount];
            if (m_nData != null)
            {
                for (int nj = 0;  nj < nCount;  nj ++)
                    m_nData[nj] = *pnData ++;
            }
        }
        m_DataFormat = DataViewHeightImageDataFormat.Short;
        Refresh(bDrawFrame);
    }
    
    /// <summary>
    /// Byte variant of RefreshData. It clones a non-null array, sets the Byte format and repaints
    /// without resizing the ranges.
    /// </summary>
    public virtual void RefreshData(int nWidth, int nHeight, byte[] byData, bool bDrawFrame = false)
    // store actual data, use 0 ... 255 for palette setting
    {
        if (byData != null)
            m_byData = (byte[])byData.Clone();
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.Byte;
        Refresh(bDrawFrame);
    }
    
    /// <summary>
    /// Pointer variant for bytes. The copy is skipped for two or fewer pixels or a null pointer,
    /// and the size and format are still set.
    /// </summary>
    public unsafe virtual void RefreshData(int nWidth, int nHeight, byte* pbyData, bool bDrawFrame = false)
    // store actual data, use 0 ... 255 for palette setting
    {
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        
        int nCount = nWidth*nHeight;
        if (nCount > 2 && pbyData != null)
        {
            m_byData = new byte[nCount];
            if (m_byData != null)
            {
                for (int nj = 0;  nj < nCount;  nj ++)
                    m_byData[nj] = *pbyData ++;
            }
        }
        m_DataFormat = DataViewHeightImageDataFormat.Byte;
        
        Refresh(bDrawFrame);
    }
    
    /// <summary>
    /// RGB variant of RefreshData. It builds the same B, G, R interleaving as SetData and has the
    /// same early returns on missing planes or tiny images.
    /// </summary>
    public virtual void RefreshData(int nWidth, int nHeight, byte[] byR, byte[] byG, byte[] byB, bool bDrawFrame = false)
    // store actual data, use 0 ... 255 for palette setting
    // stored in BGR format, blue in lowest memory address
    {
        if (byR == null || byG == null || byB == null)
            return;
        int nCount = nWidth*nHeight;
        if (nCount < 3)
            return;
        m_byData = new byte[3*nCount];
        if (m_byData == null)
            return;
        int k = 0;
        for (int nj = 0;  nj < nCount;  nj ++)
        {
            m_byData[k++] = byB[nj];
            m_byData[k++] = byG[nj];
            m_byData[k++] = byR[nj];
        }
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        m_DataFormat = DataViewHeightImageDataFormat.RGB;
        
        Refresh(bDrawFrame);
    }
    
    /// <summary>
    /// Repaints in three stages: erase the crosshair, load the special colors into the palette,
    /// then base drawing and the associated scale.
    /// </summary>
    public override void Draw()
    {
        // The crosshair is XOR-drawn, and drawing it a second time at the same spot restores the
        // pixels. It is removed here before the image is repainted, which keeps a later XOR pass
        // from leaving a stray copy.
        if (m_bMovingCrossLinesEnabled && m_MovingCrossLinesPosition.X >= 0 &&
            m_MovingCrossLinesPosition.Y >= 0)
        {
            CGDIBrush BrushChartDraw =
                new CGDIBrush(GDIBrushStyle.Solid, (byte)0,(byte)0,(byte)0);
            CGDIPen PenChartDraw =
                new CGDIPen(GDIPenStyle.Solid, 1, (byte)255,(byte)255,(byte)255);
            GDIRop2 oldRop2;
            // This starting value is replaced by the ROP that SetRop2 returns, which is the one
            // restored below.
            oldRop2 = GDIRop2.CopyPen;
            oldRop2 = m_DC.SetRop2(GDIRop2.XorPen);
            m_DC.Brush = BrushChartDraw;
            m_DC.Pen = PenChartDraw;
            m_DC.MoveTo(m_FrameRect.Left, m_MovingCrossLinesPosition.Y);
            m_DC.LineTo(m_FrameRect.Right, m_MovingCrossLinesPosition.Y);
            m_DC.MoveTo(m_MovingCrossLinesPosition.X, m_FrameRect.Top);
            m_DC.LineTo(m_MovingCrossLinesPosition.X, m_FrameRect.Bottom);
            // Marks the crosshair as gone, so the next mouse move draws a fresh one instead of
            // erasing.
            m_MovingCrossLinesPosition.X = m_MovingCrossLinesPosition.Y = -1;
            m_DC.SetRop2(oldRop2);
            m_DC.Reset();
        }
        
        // Special data colors fill palette slots 0..n-1 and special colors follow them. For
        // example, 2 data colors and 3 special colors occupy indices 0..4, leaving 5..255 for
        // ordinary values.
        int nFirstSpecialPaletteIndex = 0;
        if (m_SpecialDataColors != null  &&  m_Palette != null)
        {
            nFirstSpecialPaletteIndex = m_SpecialDataColors.Length;
            for (int j = 0;  j < nFirstSpecialPaletteIndex;  j ++)
                m_Palette[j] = m_SpecialDataColors[j];
        }
        if (m_SpecialColors != null && m_Palette != null)
        {
            // The loop is bounded by the palette size and the special color count. Writes start at
            // the offset just past the data colors.
            for (int j = 0;  j < m_Palette.nNumItems && j < m_SpecialColors.Length;  j ++)
                m_Palette[j + nFirstSpecialPaletteIndex] = m_SpecialColors[j];
        }
    
        // Base drawing runs after the palette update, so the renderers below see the special
        // colors in place.
        base.Draw();
        
        // The scale gets the z range as it stands after base drawing. When bUpdateAssociatedScale
        // is false the scale keeps its previous range and is not redrawn.
        if (AssociatedScale != null  && m_bUpdateAssociatedScale)
        {
            AssociatedScale.SetZScale(m_nMinZValue, m_nMaxZValue);
            AssociatedScale.Draw();
        }
    }

    /// <summary>
    /// Sets the height range that OnDrawShort maps onto the palette, without redrawing. With
    /// bShowMinMax set, the next Short draw replaces these values with the visible minimum and
    /// maximum.
    /// </summary>
    public void SetZScale(short nMinZValue, short nMaxZValue)
    {
        m_nMinZValue = nMinZValue;
        m_nMaxZValue = nMaxZValue;
    }
    
    /// <summary>
    /// Returns the new line's position in the list, or -1 when there is no list. Deleting an
    /// earlier line shifts this position down by one.
    /// </summary>
    public int AddLine(DataViewHeightImageLineItem Item)
    {
        if (m_LineList != null)
        {
            m_LineList.Add(Item);
            return m_LineList.Count - 1;
        }
        return -1;
    }

    /// <summary>
    /// Out-of-range indices are ignored. Nothing is redrawn, so the change appears at the next
    /// draw.
    /// </summary>
    public void DelLine(int nIndex)
    {
        if (m_LineList != null && nIndex >= 0 && nIndex < m_LineList.Count)
            m_LineList.RemoveAt(nIndex);
    }

    /// <summary>
    /// Removes the first item that the list's default equality matches. Unlike ChangeLine below, it
    /// does not use IsEqual.
    /// </summary>
    public void DelLine(DataViewHeightImageLineItem Item)
    {
        if (m_LineList != null)
            m_LineList.Remove(Item);
    }

    /// <summary>
    /// Replaces the line in place, so its drawing order is kept. DrawLines paints in list order, so
    /// later lines cover earlier ones where they overlap.
    /// </summary>
    public void ChangeLine(int nIndex, DataViewHeightImageLineItem NewItem)
    {
        if (m_LineList != null && nIndex >= 0 && nIndex < m_LineList.Count)
        {
            m_LineList.RemoveAt(nIndex);
            m_LineList.Insert(nIndex, NewItem);
        }
    }

    /// <summary>
    /// Finds the first line for which IsEqual reports a match and replaces it at the same position.
    /// If none matches, the list is left unchanged.
    /// </summary>
    public void ChangeLine(DataViewHeightImageLineItem OldItem, DataViewHeightImageLineItem NewItem)
    {
        if (m_LineList != null)
        {
            int nFoundIndex = -1;
            for (int j = 0;  j < m_LineList.Count;  j ++)
            {
                if (m_LineList[j].IsEqual(OldItem))
                {
                    nFoundIndex = j;
                    break;
                }
            }
            if (nFoundIndex >= 0)
            {
                m_LineList.RemoveAt(nFoundIndex);
                m_LineList.Insert(nFoundIndex, NewItem);
            }
        }
    }

    /// <summary>
    /// Empties the line list without repainting.
    /// </summary>
    public void ClearLines()
    {
        if (m_LineList != null)
            m_LineList.Clear();
    }

    /// <summary>
    /// Repaints through OnDraw at once. m_nCurrROIIndex is not reset, so CurrentROI returns null
    /// through its bounds check until a new ROI is added.
    /// </summary>
    public void DeleteAllROIs()
    {
        if (m_ROIList != null)
            m_ROIList.Clear();
        OnDraw();
    }

    /// <summary>
    /// m_nCurrROIIndex is left as it was. After a removal it may refer to a different ROI, or to
    /// none, in which case CurrentROI returns null.
    /// </summary>
    public void DeleteROI(int nIndex)
    {
        if (m_ROIList != null && nIndex >= 0 && nIndex < m_ROIList.Count)
        {
            m_ROIList.RemoveAt(nIndex);
        }
        OnDraw();
    }
    
    /// <summary>
    /// Passes the request to m_Ranges without repainting.
    /// </summary>
    public void AddRange(DataViewRangeType RangeType)
    {
        if (m_Ranges != null)
            m_Ranges.AddRange(RangeType);
    }
    
    /// <summary>
    /// Removes all ranges without repainting.
    /// </summary>
    public void ClearRanges()
    {
        if (m_Ranges != null)
            m_Ranges.Clear();
    }
            
    /// <summary>
    /// Creates a region object of the given type, adds it to the ROI list and makes it the current
    /// ROI; false if the type is not supported.
    /// </summary>
    public bool AddROI(ViewROIType Type)
    // pre-condition (Type != ViewROIType.None)
    {
        // Circle, Ellipse and Rectangle are built on the view's device context. Any other type
        // leaves the ROI null, and the method returns false.
        CDataViewROI datViewROI = null;
        switch (Type)
        {
            case ViewROIType.Circle : datViewROI = CDataViewROICircle.Create(m_DC);    break;
            case ViewROIType.Ellipse : datViewROI = CDataViewROIEllipse.Create(m_DC);  break;
            case ViewROIType.Rectangle : datViewROI = CDataViewROIRectangle.Create(m_DC);  break;
            default : break;
        }
        if (datViewROI == null)
            return false;
        // The new ROI goes to the end of the list and becomes the current one.
        m_ROIList.Add(datViewROI);
        m_nCurrROIIndex = m_ROIList.Count - 1;
        return true;
    }

    /// <summary>
    /// Only updates the stored color. The palette receives it at the next Draw. The call is ignored
    /// until nNumSpecialColors has allocated the array, or when the index is out of range.
    /// </summary>
    public void SetSpecialColor(int nIndex, Color Col)
    {
        if (m_SpecialColors != null && nIndex >= 0 && nIndex < m_SpecialColors.Length)
            m_SpecialColors[nIndex] = Col;
    }

    /// <summary>
    /// Same as SetSpecialColor, for the data colors that Draw writes to palette slots from 0
    /// upward.
    /// </summary>
    public void SetSpecialDataColor(int nIndex, Color Col)
    {
        if (m_SpecialDataColors != null && nIndex >= 0 && nIndex < m_SpecialDataColors.Length)
            m_SpecialDataColors[nIndex] = Col;
    }

    /// <summary>
    /// The getter returns the view's own palette object, so edits through it affect later draws.
    /// </summary>
    public CGDIPalette Palette
    {
        get
        {
            return m_Palette;
        }
        set
        {
            // Copies the entries into a new palette, so later changes to value do not reach the
            // view.
            m_Palette = new CGDIPalette(value.nNumItems);
            if (m_Palette != null)
            {
                for (int j = 0;  j < value.nNumItems;  j ++)
                    m_Palette[j] = value[j];
            }
            // The special color arrays are refreshed from the new palette's leading entries, so
            // the next Draw writes back the same colors. The data colors are refreshed only when
            // special colors also exist.
            if (m_SpecialColors != null)
            {
                // For example, with 2 data colors and 3 special colors, value[0..1] go to the data
                // colors and value[2..4] go to the special colors.
                int j, nNumSpecialDataColors = m_SpecialDataColors == null ? 0 : m_SpecialDataColors.Length;
                for (j = 0;  j < value.nNumItems && j < nNumSpecialDataColors;  j ++)
                    m_SpecialDataColors[j] = value[j];
                for (j = 0;  j < value.nNumItems - nNumSpecialDataColors && j < m_SpecialColors.Length;  j ++)
                    m_SpecialColors[j] = value[j + nNumSpecialDataColors];
            }
        }
    }
    
    /// <summary>
    /// Setting a positive count allocates a new array seeded from the palette entries after the
    /// data colors, so the image keeps its look until SetSpecialColor changes them. Zero or less
    /// removes the special colors.
    /// </summary>
    public int nNumSpecialColors
    {
        get
        {
            if (m_SpecialColors == null)
                return 0;
            return m_SpecialColors.Length;
        }
        set
        {
            if (value > 0)
            {
                m_SpecialColors = new Color[value];
                if (m_Palette != null)
                {
                    // The seeding offset depends on the current data color count, so
                    // nNumSpecialDataColors should be set first.
                    int nNumSpecialDataColors = m_SpecialDataColors == null ? 0 : m_SpecialDataColors.Length;
                    for (int j = 0;  j < m_Palette.nNumItems - nNumSpecialDataColors && j < m_SpecialColors.Length;  j ++)
                        m_SpecialColors[j] = m_Palette[j + nNumSpecialDataColors];
                }
            }
            else
                m_SpecialColors = null;
        }
    }
    
    /// <summary>
    /// Returns the stored array itself. Writes to it reach the palette at the next Draw, and it is
    /// null when no count is set.
    /// </summary>
    public Color[] SpecialColor
    {
        get
        {
            return m_SpecialColors;
        }
    }
    
    /// <summary>
    /// Setting a positive count allocates the array and seeds it from palette slots 0 upward. Zero
    /// or less removes it. Changing this count moves the slot where Draw starts writing the special
    /// colors.
    /// </summary>
    public int nNumSpecialDataColors
    {
        get
        {
            if (m_SpecialDataColors == null)
                return 0;
            return m_SpecialDataColors.Length;
        }
        set
        {
            if (value > 0)
            {
                m_SpecialDataColors = new Color[value];
                if (m_Palette != null)
                {
                    for (int j = 0;  j < m_Palette.nNumItems && j < m_SpecialDataColors.Length;  j ++)
                        m_SpecialDataColors[j] = m_Palette[j];
                }
            }
            else
                m_SpecialDataColors = null;
        }
    }
    
    /// <summary>
    /// Returns the stored data color array itself, or null.
    /// </summary>
    public Color[] SpecialDataColor
    {
        get
        {
            return m_SpecialDataColors;
        }
    }
    
    /// <summary>
    /// The scale that Draw updates with the z range after each repaint. Null disables that step.
    /// </summary>
    public CDataViewScale AssociatedScale
    {
        get
        {
            return m_AssociatedScale;
        }
        set
        {
            m_AssociatedScale = value;
        }
    }
    
    /// <summary>
    /// Returns the list itself. The renderers rewrite each item's m_nWidth during drawing.
    /// </summary>
    public List<DataViewHeightImageLineItem> LineList
    {
        get
        {
            return m_LineList;
        }
    }

    /// <summary>
    /// When false, Draw leaves the associated scale untouched.
    /// </summary>
    public bool bUpdateAssociatedScale
    {
        get
        {
            return m_bUpdateAssociatedScale;
        }
        set
        {
            m_bUpdateAssociatedScale = value;
        }
    }
    
    /// <summary>
    /// Write-only. When true, each Short draw replaces the z range with the minimum and maximum of
    /// the visible window.
    /// </summary>
    public bool bShowMinMax
    {
        set
        {
            m_bShowMinMax = value;
        }
    }
    
    /// <summary>
    /// The low end of the height range mapped onto the palette in Short format.
    /// </summary>
    public short nMinZValue
    {
        get
        {
            return m_nMinZValue;
        }
        set
        {
            m_nMinZValue = value;
        }
    }

    /// <summary>
    /// The high end of the height range. Values above it are drawn with palette index 255.
    /// </summary>
    public short nMaxZValue
    {
        get
        {
            return m_nMaxZValue;
        }
        set
        {
            m_nMaxZValue = value;
        }
    }

    /// <summary>
    /// Write-only. It enables the ROI outlines that OnDraw draws over the image.
    /// </summary>
    public bool bDrawROIs
    {
        set
        {
            m_bDrawROIs = value;
        }
    }
    
    /// <summary>
    /// Returns null when no ROI is current or the stored index no longer fits the list.
    /// </summary>
    public CDataViewROI CurrentROI
    {
        get
        {
            if (m_ROIList != null && m_nCurrROIIndex >= 0 && m_nCurrROIIndex < m_ROIList.Count)
                return m_ROIList[m_nCurrROIIndex];
            return null;
        }
    }
    
    public CDataViewRanges Ranges
    {
        get
        {
            return m_Ranges;
        }
    }
    
    /// <summary>
    /// Write-only. When true, mouse down clears all ranges and mouse up reuses range 0 instead of
    /// adding one.
    /// </summary>
    public bool bOnlyOneRange
    {
        set
        {
            m_bOnlyOneRange = value;
        }
    }
    
    /// <summary>
    /// The comparison uses the active flag, while the requested state goes to the Set flag that
    /// MouseUpFunc restores. SetMovingCrossLinesMode then shows or erases the crosshair at once.
    /// </summary>
    public bool bMovingCrossLinesEnabled
    {
        set
        {
            if (m_bMovingCrossLinesEnabled == value)
                return;
            m_bMovingCrossLinesEnabledSet = value;
            SetMovingCrossLinesMode(value);
        }
    }

    
    // **********************************************************************************
    // protected virtual functions
    
    protected override void OnDraw()
    {
        // Chooses the renderer that matches how the stored samples are read. Any other format
        // draws no image.
        switch(m_DataFormat)
        {
            case DataViewHeightImageDataFormat.Byte  : OnDrawByte();   break;
            case DataViewHeightImageDataFormat.Short : OnDrawShort();  break;
            case DataViewHeightImageDataFormat.RGB   : OnDrawRGB();    break;
            default : break;
        }
        // ROIs are drawn after the image, so their outlines stay on top.
        if (m_bDrawROIs && m_DC != null && m_ROIList.Count > 0)
        {
            // ROIs are outlined with the frame pen on top of the image, clipped to its frame.
            m_DC.Pen = m_PenFrame;
            // A null brush makes the ROI shapes draw as outlines, without filling over the image.
            m_DC.Brush = new CGDIBrush(GDIBrushStyle.Null, m_Parameter.m_BackColor);
            m_DC.SetClipRect(m_FrameRect);
            foreach (CDataViewROI ROI in m_ROIList)
                ROI.Draw(m_FrameRect, m_dMinScaleXZ, m_dMaxScaleXZ, m_dMinScaleYZ, m_dMaxScaleYZ);
            m_DC.RemoveClipRect();
            m_DC.Reset();
        }
    }
    
    /// <summary>
    /// The recorded start point enables the rubber band in MouseMoveFunc.
    /// </summary>
    protected override void MouseDownFunc(int nPosX, int nPosY, MouseButtons MB)
    {
        m_Mouse0.X = nPosX;
        m_Mouse0.Y = nPosY;
        // In single-range mode the old range is cleared and repainted before a new drag starts.
        if (m_bOnlyOneRange && m_Ranges != null)
        {
            m_Ranges.Clear();
            Draw();
        }
        // In polygon mode a right click completes the polygon being drawn.
        if (m_MouseAction == DataViewMouseAction.RangePolygon  &&  MB == MouseButtons.Right  &&  m_Ranges != null)
        {
            m_Ranges.Finish();
            Draw();
        }
        // stop MovingCrossLines
        SetMovingCrossLinesMode(false);
    }
    
    /// <summary>
    /// Draws the rubber band with XOR. The shape at the previous end point is drawn again to erase
    /// it, and then the shape at the new point is drawn. Nothing happens until MouseDownFunc has
    /// set a start point.
    /// </summary>
    protected override void MouseMoveFunc(int nPosX, int nPosY, MouseButtons MB)
    {
        if (m_Mouse0.X < 0 || m_Mouse0.Y < 0)
            return;
        // Under XOR a black brush leaves the pixels unchanged, so rectangles and ellipses show
        // only their white XOR outline.
        CGDIBrush BrushChartDraw = new CGDIBrush(GDIBrushStyle.Solid, (byte)0,(byte)0,(byte)0);
        CGDIPen PenChartDraw = new CGDIPen(GDIPenStyle.Solid, 1, (byte)255,(byte)255,(byte)255);
        GDIRop2 oldRop2 = GDIRop2.CopyPen;
        if (m_DC != null)
        {
            oldRop2 = m_DC.SetRop2(GDIRop2.XorPen);
            m_DC.Brush = BrushChartDraw;
            m_DC.Pen = PenChartDraw;
        }
        // Polygon mode rubber-bands a single segment from the start point to the pointer.
        if (m_MouseAction == DataViewMouseAction.RangePolygon)
        {
            if (m_Mouse1.X >= 0 && m_Mouse1.Y >= 0 && m_DC != null)
            {
                m_DC.MoveTo(m_Mouse0.X, m_Mouse0.Y);
                m_DC.LineTo(m_Mouse1.X, m_Mouse1.Y);
            }
            m_Mouse1.X = nPosX;
            m_Mouse1.Y = nPosY;
            if (m_DC != null)
            {
                m_DC.MoveTo(m_Mouse0.X, m_Mouse0.Y);
                m_DC.LineTo(m_Mouse1.X, m_Mouse1.Y);
             
                m_DC.SetRop2(oldRop2);
                m_DC.Reset();
            }
        }
        else
        {
            // The other modes draw a rectangle, plus an inscribed ellipse in ellipse mode,
            // spanning the start point and the previous end point.
            if (m_Mouse1.X >= 0 && m_Mouse1.Y >= 0 && m_DC != null)
            {
                m_DC.Rectangle(new Rectangle(m_Mouse0.X, m_Mouse0.Y, m_Mouse1.X - m_Mouse0.X, m_Mouse1.Y - m_Mouse0.Y));
                if (m_MouseAction == DataViewMouseAction.RangeEllipse)
                    m_DC.Ellipse(new Rectangle(m_Mouse0.X, m_Mouse0.Y, m_Mouse1.X - m_Mouse0.X, m_Mouse1.Y - m_Mouse0.Y));
            }
            m_Mouse1.X = nPosX;
            m_Mouse1.Y = nPosY;
            if (m_DC != null)
            {
                m_DC.Rectangle(new Rectangle(m_Mouse0.X, m_Mouse0.Y, m_Mouse1.X - m_Mouse0.X, m_Mouse1.Y - m_Mouse0.Y));
                if (m_MouseAction == DataViewMouseAction.RangeEllipse)
                    m_DC.Ellipse(new Rectangle(m_Mouse0.X, m_Mouse0.Y, m_Mouse1.X - m_Mouse0.X, m_Mouse1.Y - m_Mouse0.Y));
             
                m_DC.SetRop2(oldRop2);
                m_DC.Reset();
            }
        }
    }
    
    /// <summary>
    /// Button-less moves drive the crosshair. The old lines are erased by drawing them again with
    /// XOR, then full-frame lines are drawn through the pointer, and that position is stored for
    /// the next erase.
    /// </summary>
    protected override void MouseMoveFunc(int nPosX, int nPosY)
    {
        CGDIBrush BrushChartDraw = new CGDIBrush(GDIBrushStyle.Solid, (byte)0,(byte)0,(byte)0);
        CGDIPen PenChartDraw = new CGDIPen(GDIPenStyle.Solid, 1, (byte)255,(byte)255,(byte)255);
        GDIRop2 oldRop2 = GDIRop2.CopyPen;

        if (m_bMovingCrossLinesEnabled)
        {
            oldRop2 = m_DC.SetRop2(GDIRop2.XorPen);
            m_DC.Brush = BrushChartDraw;
            m_DC.Pen = PenChartDraw;
            if (m_MovingCrossLinesPosition.X >= 0 && m_MovingCrossLinesPosition.Y >= 0)
            {
                m_DC.MoveTo(m_FrameRect.Left, m_MovingCrossLinesPosition.Y);
                m_DC.LineTo(m_FrameRect.Right, m_MovingCrossLinesPosition.Y);
                m_DC.MoveTo(m_MovingCrossLinesPosition.X, m_FrameRect.Top);
                m_DC.LineTo(m_MovingCrossLinesPosition.X, m_FrameRect.Bottom);
            }
            m_DC.MoveTo(m_FrameRect.Left, nPosY);
            m_DC.LineTo(m_FrameRect.Right, nPosY);
            m_DC.MoveTo(nPosX, m_FrameRect.Top);
            m_DC.LineTo(nPosX, m_FrameRect.Bottom);
            m_MovingCrossLinesPosition.X = nPosX;
            m_MovingCrossLinesPosition.Y = nPosY;
            m_DC.SetRop2(oldRop2);
            m_DC.Reset();
        }
    }
    
    /// <summary>
    /// The requested crosshair state becomes active again without drawing, so the crosshair
    /// reappears on the next button-less move.
    /// </summary>
    protected override void MouseUpFunc(int nPosX, int nPosY, MouseButtons MB)
    {
        m_bMovingCrossLinesEnabled = m_bMovingCrossLinesEnabledSet;
        if (m_MouseAction == DataViewMouseAction.RangeRectangle ||
            m_MouseAction == DataViewMouseAction.RangeEllipse ||
            m_MouseAction == DataViewMouseAction.RangePolygon)
        {
            if (m_Ranges != null)
            {
                switch (m_MouseAction)
                {
                    case DataViewMouseAction.RangeRectangle :
                        // In single-range mode range 0 is made current and overwritten, instead of
                        // a new range being added.
                        if (m_bOnlyOneRange && m_Ranges.nNumRanges > 0)
                            m_Ranges.nCurrentRangeIndex = 0;
                        else
                            m_Ranges.AddRange(DataViewRangeType.Rectangle);
                        break;
                    case DataViewMouseAction.RangeEllipse :
                        if (m_bOnlyOneRange && m_Ranges.nNumRanges > 0)
                            m_Ranges.nCurrentRangeIndex = 0;
                        else
                            m_Ranges.AddRange(DataViewRangeType.Ellipse);
                        break;
                    case DataViewMouseAction.RangePolygon :
                        if (m_bOnlyOneRange && m_Ranges.nNumRanges > 0)
                        {
                            m_Ranges.nCurrentRangeIndex = 0;
                        }
                        else
                        {
                            // A new polygon range is added only when CanAdd allows it.
                            if (CDataViewRanges.CanAdd(DataViewRangeType.Polygon))
                                m_Ranges.AddRange(DataViewRangeType.Polygon);
                        }
                        break;
                    default : break;
                }
                // Converts the pointer from frame pixels into zoom coordinates. For example,
                // Left=100, Width=400, zoom X=0.25, zoom width 0.5 and nPosX=300 give
                // 0.25+200/400*0.5 = 0.5.
                float fNewX = m_ChartRectZoom.X + (float)(nPosX - m_FrameRect.Left)/(float)m_FrameRect.Width*m_ChartRectZoom.Width;
                float fNewY = m_ChartRectZoom.Y + (float)(nPosY - m_FrameRect.Top)/(float)m_FrameRect.Height*m_ChartRectZoom.Height;
                // The range spans the start stored by the base class to this release point.
                m_Ranges.SetRange(m_fCurrRangeX0, m_fCurrRangeY0, fNewX, fNewY);
                // Only polygon mode repaints here.
                if (m_MouseAction == DataViewMouseAction.RangePolygon)
                    Draw();
            }
        }
        // The mouse points are reset to -1, which stops the rubber band until the next mouse down.
        m_Mouse0.X = -1;
        m_Mouse0.Y = -1;
        m_Mouse1.X = -1;
        m_Mouse1.Y = -1;
    }
    
    
    // **********************************************************************************
    // private functions
    
    private void OnDrawByte()
    {
        // An image narrower or shorter than 2 pixels is not drawn.
        if (m_byData != null && m_nWidth > 1 && m_nHeight > 1)
        {
            // The zoom rectangle holds fractions of the image. Rows are counted from the bottom,
            // so Top maps to the higher row bound nY1. For example, 480 rows with Y=0.25 and
            // Height=0.5 give rows 120..359.
            int nX1 = (int)((double)m_ChartRectZoom.Left*(double)m_nWidth);
            int nX2 = (int)((double)m_ChartRectZoom.Right*(double)m_nWidth);
            int nY1 = m_nHeight - (int)((double)m_ChartRectZoom.Top*(double)m_nHeight);
            int nY2 = m_nHeight - (int)((double)m_ChartRectZoom.Bottom*(double)m_nHeight);
            if (nX1 < 0)
                nX1 = 0;
            if (nX2 > m_nWidth)
                nX2 = m_nWidth;
            if (nY2 < 0)
                nY2 = 0;
            if (nY1 > m_nHeight)
                nY1 = m_nHeight;
            // The window width is cut down to a multiple of 4 and centered. 8-bit DIB rows are
            // padded to 4 bytes, so this keeps byData packed without padding. For example, nX1=10
            // and nX2=113 become 11 and 111.
            int nWidth = (nX2 - nX1), nPtsX = nWidth;
            nPtsX /= 4;
            nPtsX *= 4;
            nX1 += (nWidth - nPtsX)/2;
            nX2 = nX1 + nPtsX;
            int nHeight = (nY1 - nY2), nPtsY = nHeight;
            // One byte per pixel. A window under 2 pixels is skipped.
            int nNumBytes = nPtsX*nPtsY;
            if (nNumBytes < 2)
                return;
            // The bitmap header is rebuilt when the zoom rectangle or the bitmap size changes or no
            // header exists yet, since its size depends on nPtsX and nPtsY.
            if (m_ChartRectZoom != m_ZoomRectOld || m_BitmapInfo == null ||
                m_BitmapInfo.Header.m_nWidth != nPtsX || m_BitmapInfo.Header.m_nHeight != nPtsY)
            {
                m_ZoomRectOld = m_ChartRectZoom;
                // Clearing the 24-bit header makes a later RGB draw rebuild its own header.
                m_BitmapInfo = new CGDIBitmapInfo256(nPtsX, nPtsY);
                m_BitmapInfo24 = null;
            }
            // The palette already holds the special colors that Draw put there.
            if (m_BitmapInfo != null)
                m_BitmapInfo.Palette = m_Palette;
            
            // set color index overflow for over and underflows
            int nFirstSpecialPaletteIndex = m_SpecialDataColors == null ? 0 : m_SpecialDataColors.Length;
            int nUnderflowIndex = m_SpecialColors == null ? nFirstSpecialPaletteIndex : m_SpecialColors.Length + nFirstSpecialPaletteIndex;
            // These defaults apply only when there is no ranges object.
            byte byColorIndex = 0, byColorIndexSel = 1, byColorIndexSuccess = 2, byColorIndexError = 3;
            if (m_Ranges != null)
            {
                // Range color indices are shifted past the special data color slots.
                byColorIndex = (byte)(m_Ranges.nColorIndex + nFirstSpecialPaletteIndex);
                byColorIndexSel = (byte)(m_Ranges.nColorIndexSel + nFirstSpecialPaletteIndex);
                byColorIndexSuccess = (byte)(m_Ranges.nColorIndexSuccess + nFirstSpecialPaletteIndex);
                byColorIndexError = (byte)(m_Ranges.nColorIndexError + nFirstSpecialPaletteIndex);
            }
            // The ranges are burnt into a copy, so the stored image keeps its values.
            byte[] byImage = (byte[])m_byData.Clone();
            for (int j = nY2;  j < nY1;  j ++)
            {
                // The pattern row nKInv is the image row read from the other end. For example,
                // with 480 rows, image row 0 uses pattern row 479.
                int k = j*m_nWidth;
                int nKInv = (m_nHeight - j - 1)*m_nWidth;
                // Without a draw pattern the row is left as a plain copy, and raw values stay in
                // the special slots.
                if (m_Ranges != null  &&  m_Ranges.byDrawPattern != null)
                {
                    for (int i = nX1;  i < nX2;  i ++)
                    {
                        int l = k + i;
                        // Raw values that fall inside the reserved special color slots are raised
                        // to the first free index, and range colors are written over the image.
                        if (byImage[l] >= (byte)nFirstSpecialPaletteIndex && byImage[l] < (byte)nUnderflowIndex)
                            byImage[l] = (byte)nUnderflowIndex;
                        if (m_Ranges != null  &&  m_Ranges.byDrawPattern != null  &&  m_Ranges.byDrawPattern[nKInv + i] != 0)
                        {
                            byImage[l] = byColorIndex;
                            // Pattern value 1, or any value not listed, uses the plain range
                            // color. 2, 3 and 4 select the selected, success and error colors.
                            switch (m_Ranges.byDrawPattern[nKInv + i])
                            {
                                case 2 : byImage[l] = byColorIndexSel;        break;
                                case 3 : byImage[l] = byColorIndexSuccess;    break;
                                case 4 : byImage[l] = byColorIndexError;      break;
                                default : break;
                            }
                        }
                    }
                }
            }
            // Without a header or device context the work above is not painted.
            if (m_BitmapInfo == null || m_DC == null)
                return;
            byte[] byData = new byte[nNumBytes];
            if (byData == null)
                return;
            // Copies the visible window row by row into a packed buffer of nPtsX by nPtsY bytes.
            for (int j = 0;  j < nPtsY;  j ++)
            {
                int k = (nY2 + j)*m_nWidth, l = j*nPtsX;
                for (int i = 0;  i < nPtsX;  i ++)
                {
                    int m = k + nX1 + i, n = l + i;
                    byData[n] = byImage[m];
                }
            }
            // The target area is the frame minus its border width.
            int nScreenWidth = m_FrameRect.Width - m_Parameter.m_Draw.m_nFrameWidth;
            int nScreenHeight = m_FrameRect.Height - m_Parameter.m_Draw.m_nFrameWidth;
            // When the window has more pixels than the screen area, StretchDIBits shrinks it.
            // Lines are therefore thickened by the larger whole shrink ratio so they stay visible.
            // For example, 1600 x 1200 into 400 x 300 gives ratio 4, and a width of 1 becomes 5.
            if (nScreenWidth < nPtsX || nScreenHeight < nPtsY)
            {
                for (int j = 0;  j < m_LineList.Count;  j ++)
                {
                    int nRatioX = nPtsX/nScreenWidth;
                    int nRatioY = nPtsY/nScreenHeight;
                    int nMaxRatio = nRatioX;
                    if (nRatioY > nMaxRatio)
                        nMaxRatio = nRatioY;
                    var LineItem = m_LineList[j];
                    // A stored width below 1 is raised to 1 and written back.
                    if (LineItem.m_nWidthOrg < 1)
                        LineItem.m_nWidthOrg = 1;
                    LineItem.m_nWidth = LineItem.m_nWidthOrg*nMaxRatio + 1;
                    m_LineList[j] = LineItem;
                }
            }
            else
            {
                for (int j = 0;  j < m_LineList.Count;  j ++)
                {
                    var LineItem = m_LineList[j];
                    if (LineItem.m_nWidthOrg < 1)
                        LineItem.m_nWidthOrg = 1;
                    // At or below screen size, lines keep their original width.
                    LineItem.m_nWidth = LineItem.m_nWidthOrg;
                    m_LineList[j] = LineItem;
                }
            }
            // Lines are burnt into the buffer last, so they cover image and range pixels. The
            // window origin nX1, nY2 converts image coordinates into buffer coordinates.
            DrawLines(byData, nX1, nY2, nPtsX, nPtsY);
            if (m_DC != null)
                m_DC.StretchDIBits(m_FrameRect.X + m_Parameter.m_Draw.m_nFrameWidth/2, m_FrameRect.Y + m_Parameter.m_Draw.m_nFrameWidth/2, nScreenWidth, nScreenHeight, byData, m_BitmapInfo, GDIRop.SrcCopy);
        }
    }
    
    private void OnDrawShort()
    {
        // Same window, width and header logic as OnDrawByte, applied to the 16-bit samples.
        if (m_nData != null && m_nWidth > 1 && m_nHeight > 1)
        {
            int nX1 = (int)((double)m_ChartRectZoom.Left*(double)m_nWidth);
            int nX2 = (int)((double)m_ChartRectZoom.Right*(double)m_nWidth);
            int nY1 = m_nHeight - (int)((double)m_ChartRectZoom.Top*(double)m_nHeight);
            int nY2 = m_nHeight - (int)((double)m_ChartRectZoom.Bottom*(double)m_nHeight);
            if (nX1 < 0)
                nX1 = 0;
            if (nX2 > m_nWidth)
                nX2 = m_nWidth;
            if (nY2 < 0)
                nY2 = 0;
            if (nY1 > m_nHeight)
                nY1 = m_nHeight;
            int nWidth = (nX2 - nX1), nPtsX = nWidth;
            nPtsX /= 4;
            nPtsX *= 4;
            nX1 += (nWidth - nPtsX)/2;
            nX2 = nX1 + nPtsX;
            int nHeight = (nY1 - nY2), nPtsY = nHeight;
            int nNumBytes = nPtsX*nPtsY;
            if (nNumBytes < 2)
                return;
            if (m_ChartRectZoom != m_ZoomRectOld || m_BitmapInfo == null ||
                m_BitmapInfo.Header.m_nWidth != nPtsX || m_BitmapInfo.Header.m_nHeight != nPtsY)
            {
                m_ZoomRectOld = m_ChartRectZoom;
                m_BitmapInfo = new CGDIBitmapInfo256(nPtsX, nPtsY);
            }
            if (m_BitmapInfo != null)
                m_BitmapInfo.Palette = m_Palette;
            
            // get Min/Max for actual spatial window
            int nFirstSpecialPaletteIndex = m_SpecialDataColors == null ? 0 : m_SpecialDataColors.Length;
            int nUnderflowIndex = m_SpecialColors == null ? nFirstSpecialPaletteIndex : m_SpecialColors.Length + nFirstSpecialPaletteIndex;
            short nMin = short.MaxValue;
            short nMax = short.MinValue;
            for (int j = nY2;  j < nY1;  j ++)
            {
                int k = j*m_nWidth;
                for (int i = nX1;  i < nX2;  i ++)
                {
                    int l = k + i;
                    if (m_nData[l] >= short.MinValue + nFirstSpecialPaletteIndex && m_nData[l] < nMin)
                        nMin = m_nData[l];
                    if (m_nData[l] >= short.MinValue + nFirstSpecialPaletteIndex && m_nData[l] > nMax)
                        nMax = m_nData[l];
                }
            }
            // Only in bShowMinMax mode does the visible range replace the stored z range used for
            // coloring.
            if (m_bShowMinMax)
            {
                m_nMinZValue = nMin;
                m_nMaxZValue = nMax;
            }

            // provide min/max to DataViewImage
            if (DataViewHeightImageDraw != null)
                DataViewHeightImageDraw(m_nMinZValue, m_nMaxZValue);
    
            if (m_BitmapInfo == null || m_DC == null)
                return;
            // Maps the visible min..max range onto palette indices nUnderflowIndex..255; e.g. 4
            // reserved entries and a range of 0..1000 give a scale of 252/1000 = 0.252 index per
            // height unit. A range narrower than one height unit counts as one unit.
            double dScale = (double)(256 - nUnderflowIndex)/(double)Math.Max(m_nMaxZValue - m_nMinZValue, 1);
            byte[] byData = new byte[nNumBytes];
            if (byData == null)
                return;
            
            // set underflow to the special palette color values
            int nNumBytesAcutal = m_nWidth*m_nHeight;
            byte[] byOverlayColor = new byte[nNumBytesAcutal];
            if (byOverlayColor == null)
                return;
            for (int j = 0;  j < nNumBytesAcutal;  j ++) 
                byOverlayColor[j] = 255;
            // These defaults apply only when there is no ranges object.
            byte byColorIndex = 0, byColorIndexSel = 1, byColorIndexSuccess = 2, byColorIndexError = 3;
            if (m_Ranges != null)
            {
                byColorIndex = (byte)(m_Ranges.nColorIndex + nFirstSpecialPaletteIndex);
                byColorIndexSel = (byte)(m_Ranges.nColorIndexSel + nFirstSpecialPaletteIndex);
                byColorIndexSuccess = (byte)(m_Ranges.nColorIndexSuccess + nFirstSpecialPaletteIndex);
                byColorIndexError = (byte)(m_Ranges.nColorIndexError + nFirstSpecialPaletteIndex);
            }
            for (int j = nY2;  j < nY1;  j ++)
            {
                int k = j*m_nWidth;
                // The pattern row is read from the other end of the image, as in OnDrawByte.
                int nKInv = (m_nHeight - j - 1)*m_nWidth;
                if (m_Ranges != null  &&  m_Ranges.byDrawPattern != null)
                {
                    for (int i = nX1;  i < nX2;  i ++)
                    {
                        int l = k + i;
                        // Since byOverlayColor starts at 255, this branch only takes effect if a reserved
                        // index is below 255 by then; it keeps overlay-free pixels out of the
                        // special color slots.
                        if (byOverlayColor[l] >= (byte)nFirstSpecialPaletteIndex && byOverlayColor[l] < (byte)nUnderflowIndex)
                            byOverlayColor[l] = (byte)nUnderflowIndex;
                        // The pattern value picks the overlay color: 2 for selected, 3 for
                        // success, 4 for error, and anything else nonzero for the plain range
                        // color.
                        if (m_Ranges != null  &&  m_Ranges.byDrawPattern != null  &&  m_Ranges.byDrawPattern[nKInv + i] != 0)
                        {
                            byOverlayColor[l] = byColorIndex;
                            switch (m_Ranges.byDrawPattern[nKInv + i])
                            {
                                case 2 : byOverlayColor[l] = byColorIndexSel;        break;
                                case 3 : byOverlayColor[l] = byColorIndexSuccess;    break;
                                case 4 : byOverlayColor[l] = byColorIndexError;      break;
                                default : break;
                            }
                        }
                    }
                }
            }
            // Builds the packed window buffer, converting each height to a palette index and
            // applying the overlay.
            for (int j = 0;  j < nPtsY;  j ++)
            {
                int k = (nY2 + j)*m_nWidth, l = j*nPtsX;
                short nUflColor = (short)nUnderflowIndex;
                for (int i = 0;  i < nPtsX;  i ++)
                {
                    int m = k + nX1 + i, n = l + i;
                    int nShortColor = 0;
                    // Reserved values map straight onto the data color slots. For example,
                    // short.MinValue+1 becomes index 1.
                    if (m_nData[m] < short.MinValue + nFirstSpecialPaletteIndex)
                        nShortColor = (short)(m_nData[m] - short.MinValue);
                    else
                    {
                        // The scaled value starts at the first free palette index, and values
                        // below the range are clamped up to it, so ordinary heights never take a
                        // reserved special color; values above the range clamp to 255.
                        nShortColor = (int)(nUflColor + dScale*(m_nData[m] - m_nMinZValue));
                        if (nShortColor < nUflColor)
                            nShortColor = nUflColor;
                        if (nShortColor > 255)
                            nShortColor = 255;
                    }
                    byData[n] = (byte)nShortColor;
                    // byOverlayColor uses 255 to mean "no overlay", so a range pattern pixel replaces the
                    // height color, while an index of 255 itself can never be used as an overlay
                    // color.
                    if (byOverlayColor[m] < 255)
                        byData[n] = byOverlayColor[m];
                }
            }
            // Lines are widened by the shrink ratio when the window exceeds the screen area, as in
            // OnDrawByte.
            int nScreenWidth = m_FrameRect.Width - m_Parameter.m_Draw.m_nFrameWidth;
            int nScreenHeight = m_FrameRect.Height - m_Parameter.m_Draw.m_nFrameWidth;
            if (nScreenWidth < nPtsX || nScreenHeight < nPtsY)
            {
                for (int j = 0;  j < m_LineList.Count;  j ++)
                {
                    int nRatioX = nPtsX/nScreenWidth;
                    int nRatioY = nPtsY/nScreenHeight;
                    int nMaxRatio = nRatioX;
                    if (nRatioY > nMaxRatio)
                        nMaxRatio = nRatioY;
                    var LineItem = m_LineList[j];
                    if (LineItem.m_nWidthOrg < 1)
                        LineItem.m_nWidthOrg = 1;
                    LineItem.m_nWidth = LineItem.m_nWidthOrg*nMaxRatio + 1;
                    m_LineList[j] = LineItem;
                }
            }
            else
            {
                for (int j = 0;  j < m_LineList.Count;  j ++)
                {
                    var LineItem = m_LineList[j];
                    if (LineItem.m_nWidthOrg < 1)
                        LineItem.m_nWidthOrg = 1;
                    LineItem.m_nWidth = LineItem.m_nWidthOrg;
                    m_LineList[j] = LineItem;
                }
            }
            // Lines are burnt in after the heights and overlay, so they are drawn on top.
            DrawLines(byData, nX1, nY2, nPtsX, nPtsY);
            if (m_DC != null)
                m_DC.StretchDIBits(m_FrameRect.X + m_Parameter.m_Draw.m_nFrameWidth/2, m_FrameRect.Y + m_Parameter.m_Draw.m_nFrameWidth/2, nScreenWidth, nScreenHeight, byData, m_BitmapInfo, GDIRop.SrcCopy);
        }
    }
    
    private void OnDrawRGB()
    {
        // RGB draws use the same window arithmetic but no palette, ranges, lines or special
        // colors.
        if (m_byData != null && m_nWidth > 1 && m_nHeight > 1)
        {
            int nX1 = (int)((double)m_ChartRectZoom.Left*(double)m_nWidth);
            int nX2 = (int)((double)m_ChartRectZoom.Right*(double)m_nWidth);
            int nY1 = m_nHeight - (int)((double)m_ChartRectZoom.Top*(double)m_nHeight);
            int nY2 = m_nHeight - (int)((double)m_ChartRectZoom.Bottom*(double)m_nHeight);
            if (nX1 < 0)
                nX1 = 0;
            if (nX2 > m_nWidth)
                nX2 = m_nWidth;
            if (nY2 < 0)
                nY2 = 0;
            if (nY1 > m_nHeight)
                nY1 = m_nHeight;
            int nWidth = (nX2 - nX1), nPtsX = nWidth;
            nPtsX /= 4;
            nPtsX *= 4;
            nX1 += (nWidth - nPtsX)/2;
            nX2 = nX1 + nPtsX;
            int nHeight = (nY1 - nY2), nPtsY = nHeight;
            int nNumBytes = nPtsX*nPtsY;
            if (nNumBytes < 2)
                return;
            // Dropping the 8-bit header makes the next Byte or Short draw rebuild it.
            m_BitmapInfo = null;
            // The 24-bit header is cached until the zoom rectangle or the window size changes.
            if (m_ChartRectZoom != m_ZoomRectOld || m_BitmapInfo24 == null ||
                m_BitmapInfo24.Header.m_nWidth != nPtsX || m_BitmapInfo24.Header.m_nHeight != nPtsY)
            {
                m_ZoomRectOld = m_ChartRectZoom;
                m_BitmapInfo24 = new CGDIBitmapInfo24Bit(nPtsX, nPtsY);
            }
            if (m_BitmapInfo24 == null || m_DC == null)
                return;
            // Three bytes per pixel. With nPtsX a multiple of 4, each row of 3*nPtsX bytes needs
            // no DIB padding.
            byte[] byData = new byte[3*nNumBytes];
            if (byData == null)
                return;
            // Copies the visible window's pixel triples, keeping the B, G, R byte order that
            // SetData stored.
            for (int j = 0;  j < nPtsY;  j ++)
            {
                int k = (nY2 + j)*m_nWidth, l = j*nPtsX;
                for (int i = 0;  i < nPtsX;  i ++)
                {
                    int m = k + nX1 + i, n = l + i;
                    byData[3*n]     = m_byData[3*m];				// blue
                    byData[3*n + 1] = m_byData[3*m + 1];			// green
                    byData[3*n + 2] = m_byData[3*m + 2];			// red
                }
            }
            int nScreenWidth = m_FrameRect.Width - m_Parameter.m_Draw.m_nFrameWidth;
            int nScreenHeight = m_FrameRect.Height - m_Parameter.m_Draw.m_nFrameWidth;
            if (m_DC != null)
                m_DC.StretchDIBits(m_FrameRect.X + m_Parameter.m_Draw.m_nFrameWidth/2, m_FrameRect.Y + m_Parameter.m_Draw.m_nFrameWidth/2, nScreenWidth, nScreenHeight, byData, m_BitmapInfo24, GDIRop.SrcCopy);
        }
    }

    /// <summary>
    /// Paints each line as a filled band of palette indices into the window buffer. Lines are given
    /// in full-image pixel coordinates, and nX0, nY0 is the window's origin in the image.
    /// </summary>
    private void DrawLines(byte[] byData, int nX0, int nY0, int nPtsX, int nPtsY)
    {
        // Without special colors no line is drawn, because line colors index that block.
        if (byData == null || m_LineList == null || m_SpecialColors == null)
            return;
        for (int j = 0;  j < m_LineList.Count;  j ++)
        {
            int nWidth = m_LineList[j].m_nWidth;
            if (nWidth < 1)
                nWidth = 1;
            int nShift = 0;
            // A line color counts from the first special color. For example, with 2 data colors
            // and 3 special colors, index 0 becomes palette 2, and shifted indices outside 0..4
            // are skipped.
            int nMaxColorIndex = m_SpecialColors.Length;
            if (m_SpecialDataColors != null)
            {
                nShift = m_SpecialDataColors.Length;
                nMaxColorIndex += m_SpecialDataColors.Length;
            }
            int nColorIndex = m_LineList[j].m_nColorIndex + nShift;
            if (nColorIndex >= 0 && nColorIndex < nMaxColorIndex)
            {
                int nXmin, nXmax, nYmin, nYmax;
                // A Y-direction line is a band nWidth wide centered on m_nStartX, running from
                // m_nStartY to m_nEnd. For example, StartX=100, width 5 and nX0=20 give columns
                // 78..82.
                if (m_LineList[j].m_bYDirection)
                {
                    nXmin = m_LineList[j].m_nStartX - nWidth/2 - nX0;
                    nXmax = nXmin + nWidth;
                    if (nXmin < 0)
                        nXmin = 0;
                    if (nXmax >= nPtsX)
                        nXmax = nPtsX;
                    // A band fully outside the window clips to an empty span and is skipped.
                    if (nXmax <= nXmin)
                        continue;

                    nYmin = m_LineList[j].m_nStartY - nY0;
                    nYmax = m_LineList[j].m_nEnd - nY0;
                    if (nYmin < 0)
                        nYmin = 0;
                    if (nYmax >= nPtsY)
                        nYmax = nPtsY;
                    if (nYmax <= nYmin)
                        continue;
                }
                else
                {
                    // An X-direction line runs from m_nStartX to m_nEnd, with a band nWidth tall
                    // centered on m_nStartY.
                    nXmin = m_LineList[j].m_nStartX - nX0;
                    nXmax = m_LineList[j].m_nEnd - nX0;
                    if (nXmin < 0)
                        nXmin = 0;
                    if (nXmax >= nPtsX)
                        nXmax = nPtsX;
                    if (nXmax <= nXmin)
                        continue;
                    
                    nYmin = m_LineList[j].m_nStartY - nWidth/2 - nY0;
                    nYmax = nYmin + nWidth;
                    if (nYmin < 0)
                        nYmin = 0;
                    if (nYmax >= nPtsY)
                        nYmax = nPtsY;
                    if (nYmax <= nYmin)
                        continue;
                }
                
                // Fills the clipped band row by row in the packed buffer.
                for (int nj = nYmin;  nj < nYmax;  nj ++)
                {
                    int nDataOffset = nj*nPtsX;
                    for (int ni = nXmin;  ni < nXmax;  ni ++)
                    {
                        int nIndex = nDataOffset + ni;
                        byData[nIndex] = (byte)nColorIndex;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turning on draws the crosshair with XOR at the current mouse position. Turning off draws it
    /// again at the stored position, which erases it.
    /// </summary>
    private void SetMovingCrossLinesMode(bool bEnabled)
    {
        m_bMovingCrossLinesEnabled = bEnabled;
        int nPosX = m_bMovingCrossLinesEnabled ? Control.MousePosition.X : m_MovingCrossLinesPosition.X;
        int nPosY = m_bMovingCrossLinesEnabled ? Control.MousePosition.Y : m_MovingCrossLinesPosition.Y;
        CGDIBrush BrushChartDraw = new CGDIBrush(GDIBrushStyle.Solid, (byte)0,(byte)0,(byte)0);
        CGDIPen PenChartDraw = new CGDIPen(GDIPenStyle.Solid, 1, (byte)255,(byte)255,(byte)255);
        GDIRop2 oldRop2 = GDIRop2.CopyPen;
        oldRop2 = m_DC.SetRop2(GDIRop2.XorPen);
        m_DC.Brush = BrushChartDraw;
        m_DC.Pen = PenChartDraw;
        if (nPosX >= 0 && nPosY >= 0)
        {
            m_DC.MoveTo(m_FrameRect.Left, nPosY);
            m_DC.LineTo(m_FrameRect.Right, nPosY);
            m_DC.MoveTo(nPosX, m_FrameRect.Top);
            m_DC.LineTo(nPosX, m_FrameRect.Bottom);
        }
        m_DC.SetRop2(oldRop2);
        m_DC.Reset();
        // The stored position lets the next mouse move or Draw erase the crosshair. -1 records
        // that none is shown.
        if (m_bMovingCrossLinesEnabled)
        {
            m_MovingCrossLinesPosition.X = nPosX;
            m_MovingCrossLinesPosition.Y = nPosY;
        }
        else
        {
            m_MovingCrossLinesPosition.X = -1;
            m_MovingCrossLinesPosition.Y = -1;
        }
    }

    protected Point m_Mouse0;                         // start of range drawn
    protected Point m_Mouse1;                         // end of range drawn, needed for Zoom
    /// <summary>
    /// Heights are stored row-major, nWidth per row, in Short format.
    /// </summary>
    protected short[] m_nData;
    /// <summary>
    /// Holds one palette index per pixel in Byte format, or three bytes (B, G, R) per pixel in RGB
    /// format.
    /// </summary>
    protected byte[] m_byData;
    protected int m_nWidth, m_nHeight;
    protected CGDIPalette m_Palette;
    /// <summary>
    /// The zoom rectangle at the last header build. A change forces a new header.
    /// </summary>
    protected RectangleF m_ZoomRectOld;
    /// <summary>
    /// Header for Byte and Short draws. The RGB path clears it.
    /// </summary>
    protected CGDIBitmapInfo256 m_BitmapInfo;
    protected CGDIBitmapInfo24Bit m_BitmapInfo24;
    /// <summary>
    /// Whether the crosshair is active now. Mouse down turns it off for the drag.
    /// </summary>
    protected bool m_bMovingCrossLinesEnabled;
    /// <summary>
    /// The state requested through bMovingCrossLinesEnabled, restored on mouse up.
    /// </summary>
    protected bool m_bMovingCrossLinesEnabledSet;
    /// <summary>
    /// Where the crosshair was last drawn, or -1 when none is on screen.
    /// </summary>
    protected Point m_MovingCrossLinesPosition;
    protected CDataViewScale m_AssociatedScale;
    /// <summary>
    /// Colors placed right after the special data colors in the palette. Lines and ranges take
    /// their colors from them.
    /// </summary>
    protected Color[] m_SpecialColors;
    protected Color[] m_SpecialDataColors;                // does exist in palette for compatibility with Scale
    protected DataViewHeightImageDataFormat m_DataFormat;
    /// <summary>
    /// Lines burnt into the image. Their m_nWidth is recomputed from m_nWidthOrg on each draw.
    /// </summary>
    protected List<DataViewHeightImageLineItem> m_LineList;
    protected bool m_bUpdateAssociatedScale;
    // ROIs
    protected List<CDataViewROI> m_ROIList;
    /// <summary>
    /// Index of the current ROI, or -1.
    /// </summary>
    protected int m_nCurrROIIndex;
    protected bool m_bDrawROIs;
    protected CDataViewRanges m_Ranges;
    protected bool m_bOnlyOneRange;
    
    protected bool m_bShowMinMax;
    /// <summary>
    /// The height range that OnDrawShort maps onto palette indices from the first free slot up to
    /// 255.
    /// </summary>
    protected short m_nMinZValue, m_nMaxZValue;
}
}
