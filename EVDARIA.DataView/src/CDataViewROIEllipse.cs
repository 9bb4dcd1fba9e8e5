using EVDARIA.GDI;
using System.Drawing;

namespace EVDARIA.DataView 
{
  /// <summary>
  /// CDataViewROIEllipse implements an elliptic dataview-ROI:
  /// the ellipse inside the frame of a rectangular ROI.
  /// </summary>
  public class CDataViewROIEllipse : CDataViewROIRectangle 
  {
	/// <summary>
	/// Create a new object of type CDataViewROIEllipse and return it.
	/// </summary>
	/// <param name="DC">Pointer to device context</param>
	/// <returns>Created object</returns>
    public static new CDataViewROI Create(CGDIDC DC)
    {
      return new CDataViewROIEllipse(DC);
    }
      /// <summary>
      /// Constructor, initialize this object.
      /// </summary>
      /// <param name="DC">Pointer to device context.</param>
    public CDataViewROIEllipse(CGDIDC DC)
      : base(DC)
    {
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
  }
}
