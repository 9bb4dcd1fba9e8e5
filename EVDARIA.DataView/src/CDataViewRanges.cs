/*
 * Keeps a list of outline ranges (rectangles, ellipses, polygons) in relative image coordinates
 * and rasterizes them into a byte pattern of the image size. Every changing call (AddRange, Clear,
 * Finish, SetRange and the current-index setter) ends in UpdatePattern, which clears the pattern
 * and redraws all ranges, marking the current one with a different value. Init must come first,
 * because until it gets a positive size the pattern stays null and UpdatePattern does nothing. A
 * polygon grows one edge per SetRange call while it is open, and Finish closes it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EVDARIA.DataView
{
// ranges of a height image view: rectangles, ellipses and polygons in relative
// coordinates 0 ... 1 of the image (y from top), drawn as outlines into a pattern
// of the image size that the view burns into the image
public class CDataViewRanges
{
    /// <summary>
    /// Starts with no range and no current one (-1). The four palette offsets are fixed at 0 to 3,
    /// and nothing in this class changes them.
    /// </summary>
    public CDataViewRanges()
    {
        m_RangeList = new List<RangeItem>();
        m_nCurrentRangeIndex = -1;
        m_nColorIndex = 0;
        m_nColorIndexSel = 1;
        m_nColorIndexSuccess = 2;
        m_nColorIndexError = 3;
    }

    // new image size: the pattern is made for it and all ranges are removed
    public void Init(int nWidth, int nHeight)
    {
        m_nWidth = nWidth;
        m_nHeight = nHeight;
        // One byte per pixel, for example 640 x 480 gives 307200 bytes. A zero or negative
        // dimension leaves no pattern, so all later drawing is skipped.
        m_byDrawPattern = (nWidth > 0 && nHeight > 0) ? new byte[nWidth*nHeight] : null;
        Clear();
    }

    public static bool CanAdd(DataViewRangeType RangeType)
    {
        return RangeType == DataViewRangeType.Rectangle ||
               RangeType == DataViewRangeType.Ellipse ||
               RangeType == DataViewRangeType.Polygon;
    }

    // adds a range and makes it the current one; an open polygon stays current and gets the next edges
    public void AddRange(DataViewRangeType RangeType)
    {
        if (!CanAdd(RangeType))
            return;
        RangeItem Current = CurrentRange;
        // While the current range is an open polygon, a second polygon request is ignored, so the
        // following SetRange calls keep adding edges to it. Other types still open a new range.
        if (RangeType == DataViewRangeType.Polygon && Current != null &&
            Current.m_Type == DataViewRangeType.Polygon && !Current.m_bFinished)
            return;
        // The new range has no points yet, so UpdatePattern skips it until SetRange gives it two.
        m_RangeList.Add(new RangeItem(RangeType));
        m_nCurrentRangeIndex = m_RangeList.Count - 1;
        UpdatePattern();
    }

    public void Clear()
    {
        m_RangeList.Clear();
        m_nCurrentRangeIndex = -1;
        UpdatePattern();
    }

    // closes the current polygon
    public void Finish()
    {
        RangeItem Current = CurrentRange;
        if (Current != null && Current.m_Type == DataViewRangeType.Polygon)
            Current.m_bFinished = true;
        UpdatePattern();
    }

    // rectangle and ellipse: corners (x0, y0) and (x1, y1); polygon: edge from (x0, y0) to (x1, y1)
    public void SetRange(float fX0, float fY0, float fX1, float fY1)
    {
        RangeItem Current = CurrentRange;
        if (Current == null)
            return;
        // Rectangles, ellipses and finished polygons are replaced whole on each call, while an
        // open polygon keeps its points.
        if (Current.m_Type != DataViewRangeType.Polygon || Current.m_bFinished)
            Current.m_Points.Clear();
        // Only an empty range takes (x0, y0), so later edges of an open polygon add just (x1, y1).
        // For example, SetRange(0,0,0.5,0) followed by SetRange(0.5,0,0.5,0.5) gives the points
        // (0,0), (0.5,0) and (0.5,0.5).
        if (Current.m_Points.Count == 0)
            Current.m_Points.Add(new PointF(fX0, fY0));
        Current.m_Points.Add(new PointF(fX1, fY1));
        UpdatePattern();
    }

    public int nNumRanges
    {
        get { return m_RangeList.Count; }
    }

    public int nCurrentRangeIndex
    {
        set
        {
            // An out-of-range index is ignored, but the pattern is still redrawn.
            if (value >= 0 && value < m_RangeList.Count)
                m_nCurrentRangeIndex = value;
            UpdatePattern();
        }
    }

    // palette indices relative to the special colors: range, selected range, success, error
    public int nColorIndex
    {
        get { return m_nColorIndex; }
    }

    public int nColorIndexSel
    {
        get { return m_nColorIndexSel; }
    }

    public int nColorIndexSuccess
    {
        get { return m_nColorIndexSuccess; }
    }

    public int nColorIndexError
    {
        get { return m_nColorIndexError; }
    }

    // width x height, row 0 at the top; 0 none, 1 range, 2 selected range (3 success, 4 error);
    // null while there is no range
    public byte[] byDrawPattern
    {
        // The array is kept while the list is empty, but callers then see null.
        get { return m_RangeList.Count > 0 ? m_byDrawPattern : null; }
    }

    private RangeItem CurrentRange
    {
        // Both -1 and an index left behind by Clear yield null, which turns the callers into
        // no-ops.
        get { return (m_nCurrentRangeIndex >= 0 && m_nCurrentRangeIndex < m_RangeList.Count) ? m_RangeList[m_nCurrentRangeIndex] : null; }
    }

    private void UpdatePattern()
    {
        if (m_byDrawPattern == null)
            return;
        Array.Clear(m_byDrawPattern, 0, m_byDrawPattern.Length);
        for (int j = 0;  j < m_RangeList.Count;  j ++)
        {
            RangeItem Item = m_RangeList[j];
            // The current range is drawn with 2 and every other range with 1. A later range
            // overwrites the pixels of earlier ones.
            byte byValue = (byte)((j == m_nCurrentRangeIndex) ? 2 : 1);
            List<PointF> P = Item.m_Points;
            // A range needs two points before it can be drawn.
            if (P.Count < 2)
                continue;
            // Scales relative coordinates to pixels, for example x = 0.25 with a width of 640
            // gives 160.
            float fX0 = P[0].X*m_nWidth, fY0 = P[0].Y*m_nHeight, fX1 = P[1].X*m_nWidth, fY1 = P[1].Y*m_nHeight;
            switch (Item.m_Type)
            {
                case DataViewRangeType.Rectangle :
                    DrawLine(fX0, fY0, fX1, fY0, byValue);
                    DrawLine(fX1, fY0, fX1, fY1, byValue);
                    DrawLine(fX1, fY1, fX0, fY1, byValue);
                    DrawLine(fX0, fY1, fX0, fY0, byValue);
                    break;
                case DataViewRangeType.Ellipse :
                {
                    float fA = Math.Abs(fX1 - fX0)/2.0f, fB = Math.Abs(fY1 - fY0)/2.0f;
                    float fCX = (fX0 + fX1)/2.0f, fCY = (fY0 + fY1)/2.0f;
                    // The sample count grows with the semi-axes, for example fA = 100 and fB = 50
                    // give 8*150+8 = 1208 points around the centre.
                    int nSteps = 8*(int)(fA + fB) + 8;
                    for (int k = 0;  k < nSteps;  k ++)
                    {
                        double dAngle = 2.0*Math.PI*k/nSteps;
                        SetPoint(fCX + fA*(float)Math.Cos(dAngle), fCY + fB*(float)Math.Sin(dAngle), byValue);
                    }
                    break;
                }
                case DataViewRangeType.Polygon :
                    for (int k = 1;  k < P.Count;  k ++)
                        DrawLine(P[k - 1].X*m_nWidth, P[k - 1].Y*m_nHeight, P[k].X*m_nWidth, P[k].Y*m_nHeight, byValue);
                    // The closing edge back to the first point is drawn only once Finish has been
                    // called.
                    if (Item.m_bFinished)
                        DrawLine(P[P.Count - 1].X*m_nWidth, P[P.Count - 1].Y*m_nHeight, fX0, fY0, byValue);
                    break;
                default : break;
            }
        }
    }

    private void DrawLine(float fX0, float fY0, float fX1, float fY1, byte byValue)
    {
        // The step count follows the longer axis, and k runs up to nSteps so both end points get
        // set. For example, (0,0) to (3,1) gives 4 steps, with x at 0, 0.75, 1.5, 2.25 and 3. A
        // zero-length line still gets 1 step, so there is no division by zero.
        int nSteps = (int)Math.Max(Math.Abs(fX1 - fX0), Math.Abs(fY1 - fY0)) + 1;
        for (int k = 0;  k <= nSteps;  k ++)
            SetPoint(fX0 + (fX1 - fX0)*k/nSteps, fY0 + (fY1 - fY0)*k/nSteps, byValue);
    }

    private void SetPoint(float fX, float fY, byte byValue)
    {
        // Truncates, then clamps to the border. An edge at the relative coordinate 1.0 gives x =
        // width, which lands on width-1, and points outside the image land on the nearest edge.
        int nX = Math.Min(Math.Max((int)fX, 0), m_nWidth - 1);
        int nY = Math.Min(Math.Max((int)fY, 0), m_nHeight - 1);
        m_byDrawPattern[nY*m_nWidth + nX] = byValue;
    }

    private class RangeItem
    {
        public RangeItem(DataViewRangeType Type)
        {
            m_Type = Type;
            m_Points = new List<PointF>();
            m_bFinished = false;
        }
        public DataViewRangeType m_Type;
        public List<PointF> m_Points;
        public bool m_bFinished;
    }

    private List<RangeItem> m_RangeList;
    private int m_nCurrentRangeIndex;
    private int m_nWidth, m_nHeight;
    private byte[] m_byDrawPattern;
    private int m_nColorIndex, m_nColorIndexSel, m_nColorIndexSuccess, m_nColorIndexError;
}
}
