using EVDARIA.GDI;
using System.Drawing;

namespace EVDARIA.DataView 
{
  /// <summary>
  /// CDataViewROICircle implements a circular dataview-ROI,
  /// given by its centre and radius in mm.
  /// </summary>
  public class CDataViewROICircle : CDataViewROI 
  {
	/// <summary>
	/// Create a new object of type CDataViewROICircle and return it.
	/// </summary>
	/// <param name="DC">Pointer to device context</param>
	/// <returns>Created object</returns>
    public static CDataViewROI Create(CGDIDC DC)
    {
      return new CDataViewROICircle(DC);
    }
      /// <summary>
      /// Constructor, initialize this object.
      /// </summary>
      /// <param name="DC">Pointer to device context.</param>
    public CDataViewROICircle(CGDIDC DC)
      : base(DC)
    {
      // centre x
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.X0));
      // centre y
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.Y0));
      // radius
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.Radius));
    }

	/// <summary>
	/// Virtual routine for drawing the DataViewROI
	/// </summary>
    override protected void DrawROI()
    {
      if (m_DC != null)
      {
        m_DC.Ellipse(m_dFramePixel);
      }
    }

	/// <summary>
	/// Set Dataview-ROI frame with values of edit boxes.
	/// </summary>
    override protected void SetFrameParameter()
    {
      double dRadius = m_ParameterList[2].m_dValue;
      m_dFrameMM.X = (float)(m_ParameterList[0].m_dValue - dRadius);
      m_dFrameMM.Y = (float)(m_ParameterList[1].m_dValue - dRadius);
      m_dFrameMM.Width = m_dFrameMM.Height = (float)(2.0 * dRadius);
    }

	/// <summary>
	/// Set values of edit boxes with Dataview-ROI frame.
	/// </summary>
	override protected void GetFrameParameter()
    {
      float fRadius = m_dFrameMM.Width / 2.0f;
      m_ParameterList[0] = new ROIParameterItem(ROIParameterType.X0, m_dFrameMM.X + fRadius);
      m_ParameterList[1] = new ROIParameterItem(ROIParameterType.Y0, m_dFrameMM.Y + fRadius);
      m_ParameterList[2] = new ROIParameterItem(ROIParameterType.Radius, fRadius);
    }
  }
}
