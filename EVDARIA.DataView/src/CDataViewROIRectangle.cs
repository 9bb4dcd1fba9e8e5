using EVDARIA.GDI;
using System.Drawing;

namespace EVDARIA.DataView 
{
  /// <summary>
  /// CDataViewROIRectangle implements a rectangular dataview-ROI.
  /// ROI means region of interest, that a rectangular showed
  /// on top of high resolution image and fitted to dimension of
  /// real object.
  /// </summary>
  public class CDataViewROIRectangle : CDataViewROI 
  {
	/// <summary>
	/// Create a new object of type CDataViewROIRectangle and return it.
	/// </summary>
	/// <param name="DC">Pointer to device context</param>
	/// <returns>Created object</returns>
    public static CDataViewROI Create(CGDIDC DC)
    {
      // Factory with the signature expected for ROI creators; each call returns a new rectangle
      // bound to the given device context.
      return new CDataViewROIRectangle(DC);
    }
      /// <summary>
      /// Constructor, initialize this object.
      /// </summary>
      /// <param name="DC">Pointer to device context.</param>
    public CDataViewROIRectangle(CGDIDC DC)
      : base(DC)
    {
      // set frame parameter at left side
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.X0));
      // set frame parameter top side
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.Y0));
      // set frame parameter width
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.LengthX));
      // set frame parameter height
      m_ParameterList.Add(new ROIParameterItem(ROIParameterType.LengthY));
    }

	/// <summary>
	/// Virtual routine for drawing the DataViewROI
	/// </summary>
    override protected void DrawROI()
    {
      // With no device context nothing is drawn; the pixel frame is still kept for a later call.
      if (m_DC != null)
      {
        m_DC.Rectangle(m_dFramePixel);
      }
    }

	/// <summary>
	/// Set Dataview-ROI frame with values of edit boxes.
	/// </summary>
    override protected void SetFrameParameter()
     {
      // left side
      m_dFrameMM.X=(float)m_ParameterList[0].m_dValue;  
      // top side
      m_dFrameMM.Y = (float)m_ParameterList[1].m_dValue;
      // Width
      m_dFrameMM.Width = (float)m_ParameterList[2].m_dValue;
      // Height
      m_dFrameMM.Height = (float)m_ParameterList[3].m_dValue;
     }

	/// <summary>
	/// Set values of edit boxes with Dataview-ROI frame.
	/// </summary>
	override protected void GetFrameParameter()
     {
      // left side
      m_ParameterList[0] = new ROIParameterItem(ROIParameterType.X0, m_dFrameMM.X);
      // top side
      m_ParameterList[1] = new ROIParameterItem(ROIParameterType.Y0, m_dFrameMM.Y);
      // width
      m_ParameterList[2] = new ROIParameterItem(ROIParameterType.LengthX, m_dFrameMM.Width);
      // height
      m_ParameterList[3] = new ROIParameterItem(ROIParameterType.LengthY, m_dFrameMM.Height);
    }
  }
}
