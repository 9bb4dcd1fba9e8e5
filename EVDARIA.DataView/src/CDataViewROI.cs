using System.Collections.Generic;
using EVDARIA.GDI;
using System.Drawing;

namespace EVDARIA.DataView 
{
  /// <summary>
  /// CDataViewROI is the base class of all dataview-ROIs.
  /// The frame is kept in mm (axis values of the view) and turned into
  /// pixels of the view frame each time the ROI is drawn.
  /// </summary>
  public abstract class CDataViewROI 
  {
    protected CGDIDC m_DC;
    protected List<ROIParameterItem> m_ParameterList;
    protected RectangleF m_dFrameMM;
    protected Rectangle m_dFramePixel;

	/// <summary>
	/// Constructor, initialize this object.
	/// </summary>
	/// <param name="DC">Pointer to device context.</param>
    public CDataViewROI(CGDIDC DC)
    {
      m_DC = DC;
      m_ParameterList = new List<ROIParameterItem>();
    }

	/// <summary>
	/// Set one parameter (as of an edit box) and take it into the frame.
	/// </summary>
    public void SetParameter(ROIParameterType Type, double dValue)
    {
      GetFrameParameter();
      for (int i = 0; i < m_ParameterList.Count; i++)
      {
        if (m_ParameterList[i].m_Type == Type)
          m_ParameterList[i] = new ROIParameterItem(Type, dValue);
      }
      SetFrameParameter();
    }

	/// <summary>
	/// Draw the ROI into the view frame FrameRect that shows dMinX..dMaxX, dMinY..dMaxY (mm, y upwards).
	/// </summary>
    public void Draw(Rectangle FrameRect, double dMinX, double dMaxX, double dMinY, double dMaxY)
    {
      if (dMaxX <= dMinX || dMaxY <= dMinY)
        return;
      double dScaleX = FrameRect.Width / (dMaxX - dMinX);
      double dScaleY = FrameRect.Height / (dMaxY - dMinY);
      m_dFramePixel.X = FrameRect.X + (int)((m_dFrameMM.X - dMinX) * dScaleX);
      m_dFramePixel.Y = FrameRect.Y + (int)((dMaxY - m_dFrameMM.Y - m_dFrameMM.Height) * dScaleY);
      m_dFramePixel.Width = (int)(m_dFrameMM.Width * dScaleX);
      m_dFramePixel.Height = (int)(m_dFrameMM.Height * dScaleY);
      DrawROI();
    }

	/// <summary>
	/// Virtual routine for drawing the DataViewROI
	/// </summary>
    abstract protected void DrawROI();

	/// <summary>
	/// Set Dataview-ROI frame with values of edit boxes.
	/// </summary>
    abstract protected void SetFrameParameter();

	/// <summary>
	/// Set values of edit boxes with Dataview-ROI frame.
	/// </summary>
    abstract protected void GetFrameParameter();
  }
}
